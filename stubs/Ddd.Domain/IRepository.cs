// Stand-in for Volo.Abp.Ddd.Domain, which NuGet does not serve here.
using System.Linq.Expressions;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Linq;

namespace Volo.Abp.Domain.Repositories;

/// <summary>
/// Holds only a few of ABP's repository members.
/// </summary>
public interface IRepository<TEntity, TKey> where TEntity : Entity<TKey>
{
    IAsyncQueryableExecuter AsyncExecuter { get; }

    Task<IQueryable<TEntity>> GetQueryableAsync();

    Task<TEntity> GetAsync(TKey id);

    Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate);

    Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false);
}
