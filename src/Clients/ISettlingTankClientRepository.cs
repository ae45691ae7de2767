/*
 * Device repository plus cache get, set and remove operations, where the get is by device code.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.SettlingTank.Clients;

/// <summary>
/// 沉降罐客户端 类型自定义仓储接口
/// </summary>
public interface ISettlingTankClientRepository : IRepository<SettlingTankClient, Guid>
{
    /// <summary>
    /// The tests expect any tenant's device, or null for an unknown code.
    /// </summary>
    Task<SettlingTankClient> GetCacheAsync(string deviceNo);

    Task SetCacheAsync(SettlingTankClient entity);

    Task RemoveCacheAsync(SettlingTankClient entity);
}
