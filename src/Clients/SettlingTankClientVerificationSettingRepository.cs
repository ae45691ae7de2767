/*
 * Repository for client verification settings. It offers only the base EF Core operations, bound
 * to the concrete SettlingTankDbContext.
 */
using Zalvotia.Ics.SettlingTank.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.SettlingTank.Clients;

/// <summary>
/// 沉降罐客户端连接标识 类型自定义仓储接口实现层
/// </summary>
public class SettlingTankClientVerificationSettingRepository :
    EfCoreRepository<SettlingTankDbContext, SettlingTankClientVerificationSetting, Guid>,ISettlingTankClientVerificationSettingRepository
{
	/// <summary>
	/// Passes the context provider to the base class, which opens the context for each operation.
	/// </summary>
	public SettlingTankClientVerificationSettingRepository(IDbContextProvider<SettlingTankDbContext> dbContextProvider)
		: base(dbContextProvider)
	{
	}
}
