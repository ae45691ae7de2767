using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Zalvotia.Ics.SettlingTank.EntityFrameworkCore;

namespace Zalvotia.Ics.SettlingTank.Example;

/// <summary>
/// Plays the host application's part: loads the module and connects it to SQLite.
/// </summary>
[DependsOn(typeof(SettlingTankEntityFrameworkCoreModule))]
public class SettlingTankExampleHostModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpDbContextOptions>(options =>
            options.Configure(c => c.DbContextOptions.UseSqlite(c.ConnectionString)));
    }
}
