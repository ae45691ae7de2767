/*
 * Alert record entity that carries only its Guid id, with no tenant filter.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.SettlingTank.Records;

/// <summary>
/// 沉降罐预警记录
/// </summary>
public class SettlingTankAlertRecord : Entity<Guid>
{
    public SettlingTankAlertRecord(Guid id)
        : base(id)
    {
    }
}
