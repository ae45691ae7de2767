/*
 * Query hook for history records. Both branches return the query unchanged, so no related data is
 * loaded.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace Zalvotia.Ics.SettlingTank.Records;

public static class SettlingTankRecordEfCoreQueryableExtensions
{
    public static IQueryable<SettlingTankRecord> IncludeDetails(this IQueryable<SettlingTankRecord> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}
