/*
 * ABP database context for the settling-tank module, implementing the shared interface. Model
 * building first runs ABP's base configuration. It then applies ConfigureSettlingTank, which maps
 * all five entity sets to their tables.
 */
using Zalvotia.Ics.SettlingTank.Clients;
using Zalvotia.Ics.SettlingTank.Records;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.SettlingTank.EntityFrameworkCore;

/// <summary>
/// The connection string name matches the interface's, so both resolve to the same database.
/// </summary>
[ConnectionStringName("SettlingTank")]
public class SettlingTankDbContext : AbpDbContext<SettlingTankDbContext> ,ISettlingTankDbContext
{
    /* Add DbSet properties for your Aggregate Roots / Entities here. */

    public DbSet<SettlingTankClient> SettlingTankClients { get; set; }
    public DbSet<SettlingTankRecord> SettlingTankRecords { get; set; }
    public DbSet<SettlingTankClientVerificationSetting> SettlingTankClientVerificationSettings { get; set; }
    public DbSet<SettlingTankClientAlarmSetting> SettlingTankClientAlarmSettings { get; set; }
    
    public DbSet<SettlingTankAlertRecord> SettlingTankAlertRecords { get; set; }
    public SettlingTankDbContext(DbContextOptions<SettlingTankDbContext> options)
        : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // The base call comes first so ABP's own model setup is in place before the module's table
        // mappings are added.
        base.OnModelCreating(builder);

        builder.ConfigureSettlingTank();
    }
}
