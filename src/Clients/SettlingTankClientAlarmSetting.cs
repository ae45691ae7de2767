/*
 * Alarm setting entity keyed by Guid; because it is IMultiTenant, the tenant query filter limits
 * queries to the current tenant's rows.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SettlingTank.Clients;

/// <summary>
/// 客户端报警设置
/// </summary>
public class SettlingTankClientAlarmSetting : Entity<Guid>, IMultiTenant
{
    public SettlingTankClientAlarmSetting(Guid id)
        : base(id)
    {
    }

    public virtual Guid? TenantId { get; set; }
}
