// Stand-in for Volo.Abp.EntityFrameworkCore, which NuGet does not serve here.
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.EntityFrameworkCore;

public class AbpDbContextRegistrationOptions
{
    private readonly IServiceCollection _services;

    public AbpDbContextRegistrationOptions(IServiceCollection services)
    {
        _services = services;
    }

    /// <summary>
    /// Registers IRepository&lt;TEntity,TKey&gt; alone; ABP adds read-only and basic repository
    /// interfaces too.
    /// </summary>
    public void AddRepository<TEntity, TRepository>()
    {
        var repositoryType = typeof(TRepository).GetInterfaces().Single(i =>
            i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IRepository<,>) &&
            i.GenericTypeArguments[0] == typeof(TEntity));
        _services.AddTransient(repositoryType, typeof(TRepository));
    }
}
