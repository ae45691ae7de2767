// Stand-in for Volo.Abp.EntityFrameworkCore, which NuGet does not serve here.
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Linq;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public abstract class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>, ITransientDependency
    where TDbContext : IEfCoreDbContext
    where TEntity : Entity<TKey>
{
    private readonly IDbContextProvider<TDbContext> _dbContextProvider;

    protected EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
    {
        _dbContextProvider = dbContextProvider;
    }

    public IDataFilter DataFilter => _dbContextProvider.ServiceProvider.GetRequiredService<IDataFilter>();

    public ICurrentTenant CurrentTenant => _dbContextProvider.ServiceProvider.GetRequiredService<ICurrentTenant>();

    public IAsyncQueryableExecuter AsyncExecuter =>
        _dbContextProvider.ServiceProvider.GetRequiredService<IAsyncQueryableExecuter>();

    public async Task<IQueryable<TEntity>> GetQueryableAsync()
    {
        return (await _dbContextProvider.GetDbContextAsync()).Set<TEntity>();
    }

    public virtual Task<IQueryable<TEntity>> WithDetailsAsync()
    {
        return GetQueryableAsync();
    }

    public async Task<TEntity> GetAsync(TKey id)
    {
        return await FindAsync(e => e.Id.Equals(id)) ?? throw new EntityNotFoundException(typeof(TEntity), id);
    }

    public async Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate)
    {
        return await (await WithDetailsAsync()).SingleOrDefaultAsync(predicate);
    }

    public async Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false)
    {
        var dbContext = await _dbContextProvider.GetDbContextAsync();
        // An empty Guid id is added as is; ABP's repository first assigns a new Guid.
        dbContext.Set<TEntity>().Add(entity);
        if (autoSave)
        {
            await dbContext.SaveChangesAsync();
        }

        return entity;
    }
}
