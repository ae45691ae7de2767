/*
 * Contract for the module's database context, exposing the five entity sets. The client and
 * alert-record repositories obtain their context through this interface rather than the concrete
 * class.
 */
using Zalvotia.Ics.SettlingTank.Clients;
using Zalvotia.Ics.SettlingTank.Records;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.SettlingTank.EntityFrameworkCore;

/// <summary>
/// Names the connection string that ABP resolves for contexts of this type.
/// </summary>
[ConnectionStringName("SettlingTank")]
public interface ISettlingTankDbContext : IEfCoreDbContext
{
    DbSet<SettlingTankClient> SettlingTankClients { get; set; }
    DbSet<SettlingTankRecord> SettlingTankRecords { get; set; }
    DbSet<SettlingTankClientVerificationSetting> SettlingTankClientVerificationSettings { get; set; }
    DbSet<SettlingTankClientAlarmSetting> SettlingTankClientAlarmSettings { get; set; }

    DbSet<SettlingTankAlertRecord> SettlingTankAlertRecords { get; set; }
}
