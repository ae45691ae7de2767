/*
 * Query hook for alarm settings. Both branches return the query unchanged, so calling it adds no
 * related data.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq;
namespace Zalvotia.Ics.SettlingTank.Clients;

public static class SettlingTankClientAlarmSettingEfCoreQueryableExtensions
{
    public static IQueryable<SettlingTankClientAlarmSetting> IncludeDetails(this IQueryable<SettlingTankClientAlarmSetting> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}
