// Stand-in for Volo.Abp.EntityFrameworkCore, which NuGet does not serve here.
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Linq;

namespace Volo.Abp.EntityFrameworkCore;

/// <summary>
/// Handles only EF Core queryables, unlike ABP's executer.
/// </summary>
public class EfCoreAsyncQueryableExecuter : IAsyncQueryableExecuter, ISingletonDependency
{
    public Task<int> CountAsync<T>(IQueryable<T> queryable)
    {
        return queryable.CountAsync();
    }

    public Task<List<T>> ToListAsync<T>(IQueryable<T> queryable)
    {
        return queryable.ToListAsync();
    }
}
