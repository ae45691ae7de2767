// Stand-in for Volo.Abp.EntityFrameworkCore, which NuGet does not serve here.
using Microsoft.Extensions.DependencyInjection;

namespace Volo.Abp.EntityFrameworkCore;

public class DbContextProvider<TDbContext> : IDbContextProvider<TDbContext>
    where TDbContext : IEfCoreDbContext
{
    public DbContextProvider(IServiceProvider serviceProvider)
    {
        ServiceProvider = serviceProvider;
    }

    public IServiceProvider ServiceProvider { get; }

    public Task<TDbContext> GetDbContextAsync()
    {
        // Resolved from the scope, not ABP's unit of work.
        return Task.FromResult(ServiceProvider.GetRequiredService<TDbContext>());
    }
}
