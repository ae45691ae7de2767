/*
 * Verification setting entity that carries only its Guid id, so no tenant filter applies to it.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.SettlingTank.Clients;

/// <summary>
/// 沉降罐客户端连接标识
/// </summary>
public class SettlingTankClientVerificationSetting : Entity<Guid>
{
    public SettlingTankClientVerificationSetting(Guid id)
        : base(id)
    {
    }
}
