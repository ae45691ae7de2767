using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.SettlingTank.Clients;

/// <summary>
/// 沉降罐客户端连接标识 类型自定义仓储接口
/// </summary>
public interface ISettlingTankClientVerificationSettingRepository : IRepository<SettlingTankClientVerificationSetting, Guid>
{
}
