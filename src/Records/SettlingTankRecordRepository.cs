/*
 * Repository for settling-tank history records. It adds nothing to the base EF Core operations and
 * binds to the concrete SettlingTankDbContext.
 */
using Zalvotia.Ics.SettlingTank.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.SettlingTank.Records;

/// <summary>
/// SettlingTankModule（沉降罐仓模块）-沉降罐历史记录表 【SettlingTankRecord】 类型自定义仓储接口实现层
/// </summary>
public class SettlingTankRecordRepository :
    EfCoreRepository<SettlingTankDbContext, SettlingTankRecord, Guid>,ISettlingTankRecordRepository
{
	public SettlingTankRecordRepository(IDbContextProvider<SettlingTankDbContext> dbContextProvider)
		: base(dbContextProvider)
	{
	}
}
