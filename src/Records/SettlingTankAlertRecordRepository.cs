/*
 * Repository for settling-tank alert records, reached through the context interface. It overrides
 * the with-details query so that it passes through this entity's IncludeDetails hook.
 */
using Zalvotia.Ics.SettlingTank.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.SettlingTank.Records;

/// <summary>
/// SettlingTankModule（沉降罐仓模块）-沉降罐预警记录表 【SettlingTankAlertRecord】 类型自定义仓储接口实现层
/// </summary>
public class SettlingTankAlertRecordRepository :
    EfCoreRepository<ISettlingTankDbContext, SettlingTankAlertRecord, Guid>,ISettlingTankAlertRecordRepository
{
	public SettlingTankAlertRecordRepository(IDbContextProvider<ISettlingTankDbContext> dbContextProvider)
		: base(dbContextProvider)
	{
	}

	/// <summary>
	/// IncludeDetails currently adds nothing, so this query loads the same data as
	/// GetQueryableAsync.
	/// </summary>
	public override async Task<IQueryable<SettlingTankAlertRecord>> WithDetailsAsync()
	{
		return (await GetQueryableAsync()).IncludeDetails();
	}
}
