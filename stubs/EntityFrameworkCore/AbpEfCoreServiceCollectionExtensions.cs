// Stand-in for Volo.Abp.EntityFrameworkCore, which NuGet does not serve here.
using System.Reflection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Microsoft.Extensions.DependencyInjection;

public static class AbpEfCoreServiceCollectionExtensions
{
    public static IServiceCollection AddAbpDbContext<TDbContext>(this IServiceCollection services,
        Action<AbpDbContextRegistrationOptions> optionsBuilder)
        where TDbContext : AbpDbContext<TDbContext>
    {
        services.AddDbContext<TDbContext>((serviceProvider, dbContextOptions) =>
        {
            var name = typeof(TDbContext).GetCustomAttribute<ConnectionStringNameAttribute>()?.Name ?? "Default";
            // Reads the connection string straight from configuration, with no per-tenant lookup;
            // ABP resolves it through its connection string resolver.
            var connectionString = serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString(name);
            serviceProvider.GetRequiredService<IOptions<AbpDbContextOptions>>().Value
                .ConfigureAction(new AbpDbContextConfigurationContext(connectionString, dbContextOptions));
        });
        foreach (var contextInterface in typeof(TDbContext).GetInterfaces().Where(typeof(IEfCoreDbContext).IsAssignableFrom))
        {
            services.AddScoped(contextInterface, serviceProvider => serviceProvider.GetRequiredService<TDbContext>());
        }

        optionsBuilder(new AbpDbContextRegistrationOptions(services));
        return services;
    }
}
