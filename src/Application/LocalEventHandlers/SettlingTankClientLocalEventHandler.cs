/*
 * Guards device codes on every client change and then keeps the code-keyed client cache in step
 * through the repository. The handler counts other clients with the same code across every tenant
 * and throws before touching the cache if any exist. Otherwise it removes the cache entry for a
 * deleted client, or stores the entity for a created or updated one. This check runs for every
 * kind of change event, deletions included.
 */
using Zalvotia.Ics.SettlingTank.Clients;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.EventBus;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SettlingTank.Application.LocalEventHandlers;

public class SettlingTankClientLocalEventHandler : ILocalEventHandler<EntityChangedEventData<SettlingTankClient>>, ITransientDependency
{
    /// <summary>
    /// Used for the cross-tenant duplicate query and for the cache calls, which the repository keys
    /// by device code.
    /// </summary>
    private readonly ISettlingTankClientRepository _repository;

    /// <summary>  数据过滤器  /// </summary>
    private readonly IDataFilter _dataFilter;

    public SettlingTankClientLocalEventHandler(ISettlingTankClientRepository repository,
        IDataFilter dataFilter)
    {
        _repository = repository;
        _dataFilter = dataFilter;
    }

    /// <summary>
    /// Rejects the change if another device in any tenant already has the same code, then updates
    /// the device cache, or drops the device's entry when it is deleted.
    /// </summary>
    public async Task HandleEventAsync(EntityChangedEventData<SettlingTankClient> eventData)
    {
        var entity = eventData.Entity;

        //全局-取消数据过滤
        using (_dataFilter.Disable<IMultiTenant>())
        {
            // Excluding the entity's own id keeps an update of an existing client from matching
            // itself. For example, client X with code "A01" and client Y in another tenant also
            // with "A01" give a count of 1.
            var queryable = await _repository.GetQueryableAsync();
            var anyEntity = await _repository.AsyncExecuter
                .CountAsync(queryable.Where(x => x.Code == entity.Code && x.Id != entity.Id));

            if (anyEntity > 0)
            {
                //抛出异常
                await _repository.AsyncExecuter
                .ToListAsync(queryable.Where(x => x.Code == entity.Code && x.Id != entity.Id));

                // The exception leaves the handler here, so the cache is never updated for a
                // rejected code; the message shows the clashing code to the user.
                throw new UserFriendlyException($"设备号【{entity.Code}】已使用，无法再绑定！");
               
            }
        }

        //缓存
        if (eventData is EntityDeletedEventData<SettlingTankClient>)
        {
            // The repository removes the entry under entity.Code, which is the same key that
            // GetCacheAsync and SetCacheAsync use.
            await _repository.RemoveCacheAsync(entity);
        }
        else
        {
            await _repository.SetCacheAsync(entity);
        }
    }
}
