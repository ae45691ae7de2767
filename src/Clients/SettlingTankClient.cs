using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SettlingTank.Clients;

/// <summary>
/// 沉降罐客户端 (a device), known across all tenants by its code.
/// </summary>
public class SettlingTankClient : Entity<Guid>, IMultiTenant
{
    public SettlingTankClient(Guid id)
        : base(id)
    {
    }

    public virtual Guid? TenantId { get; set; }

    public virtual string Code { get; set; }
}
