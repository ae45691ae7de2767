/*
 * Client repository that adds a distributed cache keyed by device code rather than by id.
 * GetCacheAsync reads through to the database on a miss. SetCacheAsync and RemoveCacheAsync are
 * called by the client local event handler after each change. Unlike the alarm-setting repository,
 * it does not switch the current tenant around cache access.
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
/// 沉降罐客户端 类型自定义仓储接口实现层
/// </summary>
public class SettlingTankClientRepository :
    EfCoreRepository<ISettlingTankDbContext, SettlingTankClient, Guid>, ISettlingTankClientRepository
{
    private readonly IDistributedCache<SettlingTankClient> _clientCache;
    public SettlingTankClientRepository(IDbContextProvider<ISettlingTankDbContext> dbContextProvider
        , IDistributedCache<SettlingTankClient> clientCache)
        : base(dbContextProvider)
    {
        _clientCache = clientCache;
    }



    /// <summary>
    /// On a miss the factory looks up the client whose Code equals deviceNo, so a device can be
    /// resolved without knowing its tenant or id.
    /// </summary>
    public virtual Task<SettlingTankClient> GetCacheAsync(string deviceNo)
    {
        return _clientCache.GetOrAddAsync(
            deviceNo,
            async () =>
            {
                // The tenant filter is turned off so the lookup matches devices in every tenant;
                // FindAsync yields null when no client has that code.
                using (DataFilter.Disable<IMultiTenant>())
                {
                    return await FindAsync(x => x.Code == deviceNo);
                }
            }
        );
    }

    /// <summary>
    /// Overwrites the entry under the entity's current Code, so later GetCacheAsync calls with that
    /// code skip the database.
    /// </summary>
    public virtual async Task SetCacheAsync(SettlingTankClient entity)
    {
        await _clientCache.SetAsync(
            entity.Code,
            entity
        );
    }

    public virtual async Task RemoveCacheAsync(SettlingTankClient entity)
    {
        await _clientCache.RemoveAsync(entity.Code);
    }
}
