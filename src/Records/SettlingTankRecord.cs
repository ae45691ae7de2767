/*
 * Record entity that carries only its Guid id and is not filtered by tenant.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.SettlingTank.Records;

/// <summary>
/// 沉降罐历史记录
/// </summary>
public class SettlingTankRecord : Entity<Guid>
{
    public SettlingTankRecord(Guid id)
        : base(id)
    {
    }
}
