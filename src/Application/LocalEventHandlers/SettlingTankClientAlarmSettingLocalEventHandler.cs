/*
 * Keeps the distributed alarm-setting cache in step with entity change events for alarm settings.
 * On each event it either overwrites the entry under the entity's id or removes that entry when
 * the event is a deletion. All cache work runs with the current tenant switched to none, so the
 * entries match those read by SettlingTankClientAlarmSettingRepository.GetCacheAsync, which
 * switches the tenant the same way.
 */
using Zalvotia.Ics.SettlingTank.Clients;
using System;
using System.Threading.Tasks;
using Volo.Abp.Caching;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.EventBus;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SettlingTank.Application.LocalEventHandlers;

/// <summary>
/// Refreshes the alarm setting cache whenever an alarm setting entity changes, keyed by entity id,
/// and drops the entry of a deleted one.
/// </summary>
public class SettlingTankClientAlarmSettingLocalEventHandler : ILocalEventHandler<EntityChangedEventData<SettlingTankClientAlarmSetting>>, ITransientDependency
{
    private readonly ICurrentTenant _currentTenant;
    private readonly IDistributedCache<SettlingTankClientAlarmSetting, Guid> _cache;


    public SettlingTankClientAlarmSettingLocalEventHandler(
        ICurrentTenant currentTenant,
        IDistributedCache<SettlingTankClientAlarmSetting, Guid> cache)
    {
        _currentTenant = currentTenant;
        _cache = cache;
    }

    public async Task HandleEventAsync(EntityChangedEventData<SettlingTankClientAlarmSetting> eventData)
    {
        var entity = eventData.Entity;
        // With no current tenant the cache key carries no tenant part, so an entity from any
        // tenant lands under the same key that GetCacheAsync looks up; the using block restores
        // the caller's tenant afterwards.
        using (_currentTenant.Change(null))
        {
            // EntityDeletedEventData derives from EntityChangedEventData, so this test separates
            // deletions; created and updated events both fall to the else branch and replace the
            // cached copy.
            if (eventData is EntityDeletedEventData<SettlingTankClientAlarmSetting>)
            {
                await _cache.RemoveAsync(entity.Id);
            }
            else
            {
                await _cache.SetAsync(entity.Id, entity);
            }
        }
    }
}
