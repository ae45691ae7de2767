using Microsoft.EntityFrameworkCore;
using System.Linq;
namespace Zalvotia.Ics.SettlingTank.Clients;

public static class SettlingTankClientVerificationSettingEfCoreQueryableExtensions
{
    /// <summary>
    /// Both branches return the query unchanged, so the flag has no effect on what is loaded.
    /// </summary>
    public static IQueryable<SettlingTankClientVerificationSetting> IncludeDetails(this IQueryable<SettlingTankClientVerificationSetting> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}
