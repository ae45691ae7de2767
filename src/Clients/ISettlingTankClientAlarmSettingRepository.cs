/*
 * Alarm setting repository plus a cached lookup by id, which the tests expect to cross tenants and
 * to throw for an unknown id.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.SettlingTank.Clients;

/// <summary>
/// 客户端报警设置 类型自定义仓储接口
/// </summary>
public interface ISettlingTankClientAlarmSettingRepository : IRepository<SettlingTankClientAlarmSetting, Guid>
{
    Task<SettlingTankClientAlarmSetting> GetCacheAsync(Guid id);
}
