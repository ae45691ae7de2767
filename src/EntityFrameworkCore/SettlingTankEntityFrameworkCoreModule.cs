/*
 * ABP module that registers the settling-tank database context with the service container. It maps
 * each of the five entities to its custom repository, so injecting the generic repository for an
 * entity yields the class with the caching or query overrides. It depends on the domain, EF Core
 * and caching modules, which are set up before it.
 */
using Zalvotia.Ics.SettlingTank.Clients;
using Zalvotia.Ics.SettlingTank.Records;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Caching;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.SettlingTank.EntityFrameworkCore;

/// <summary>
/// AbpCachingModule provides the distributed caches the client and alarm-setting repositories
/// receive through their constructors.
/// </summary>
[DependsOn(
    typeof(SettlingTankDomainModule),
    typeof(AbpEntityFrameworkCoreModule),
    typeof(AbpCachingModule)
)]
public class SettlingTankEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAbpDbContext<SettlingTankDbContext>(options =>
        {
            // Without this mapping, a generic repository request for clients would not reach the
            // code-keyed cache methods.
            options.AddRepository<SettlingTankClient, SettlingTankClientRepository>();
            options.AddRepository<SettlingTankRecord, SettlingTankRecordRepository>();
            options.AddRepository<SettlingTankClientVerificationSetting, SettlingTankClientVerificationSettingRepository>();
            options.AddRepository<SettlingTankClientAlarmSetting, SettlingTankClientAlarmSettingRepository>();
            options.AddRepository<SettlingTankAlertRecord, SettlingTankAlertRecordRepository>();
        });
    }
}
