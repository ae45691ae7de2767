/*
 * Query hook for alert records. Both branches return the query unchanged, so no related data is
 * loaded.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace Zalvotia.Ics.SettlingTank.Records;

public static class SettlingTankAlertRecordEfCoreQueryableExtensions
{
    public static IQueryable<SettlingTankAlertRecord> IncludeDetails(this IQueryable<SettlingTankAlertRecord> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}
