// Stand-in for Volo.Abp.EntityFrameworkCore, which NuGet does not serve here.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.EntityFrameworkCore;

public interface IDbContextProvider<TDbContext> : IServiceProviderAccessor
    where TDbContext : IEfCoreDbContext
{
    Task<TDbContext> GetDbContextAsync();
}
