/*
 * EF Core repository for alarm settings that adds a read-through distributed cache keyed by entity
 * id. GetCacheAsync serves the cached copy when one is present. Otherwise it loads the entity from
 * the database across all tenants and stores it. The local event handler writes and removes
 * entries under the same tenant-free key, so readers see its updates.
 */
using Zalvotia.Ics.SettlingTank.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;
using Volo.Abp.Caching;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SettlingTank.Clients;

/// <summary>
/// 客户端报警设置 类型自定义仓储接口实现层
/// </summary>
public class SettlingTankClientAlarmSettingRepository :
    EfCoreRepository<SettlingTankDbContext, SettlingTankClientAlarmSetting, Guid>, ISettlingTankClientAlarmSettingRepository
{
    private readonly IDistributedCache<SettlingTankClientAlarmSetting, Guid> _alarmSettingCache;
    public SettlingTankClientAlarmSettingRepository(IDbContextProvider<SettlingTankDbContext> dbContextProvider,
        IDistributedCache<SettlingTankClientAlarmSetting, Guid> alarmSettingCache)
        : base(dbContextProvider)
    {
        _alarmSettingCache = alarmSettingCache;
    }

    public async Task<SettlingTankClientAlarmSetting> GetCacheAsync(Guid id)
    {
        // Clearing the tenant makes the cache key tenant-free, matching the keys the alarm-setting
        // event handler writes.
        using var _ = CurrentTenant.Change(null);
        return await _alarmSettingCache.GetOrAddAsync(id, async () =>
        {
            // Only runs on a cache miss. Turning off the tenant filter lets any tenant's setting
            // be found by id, and GetAsync throws if no row has that id.
            using (DataFilter.Disable<IMultiTenant>())
            {
                return await GetAsync(id);
            }
        });
    }
}
