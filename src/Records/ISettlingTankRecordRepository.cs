using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.SettlingTank.Records;

/// <summary>
/// 沉降罐历史记录 类型自定义仓储接口
/// </summary>
public interface ISettlingTankRecordRepository : IRepository<SettlingTankRecord, Guid>
{
}
