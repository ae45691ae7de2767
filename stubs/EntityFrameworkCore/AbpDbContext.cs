// Stand-in for Volo.Abp.EntityFrameworkCore, which NuGet does not serve here.
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.EventBus;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.EntityFrameworkCore;

/// <summary>
/// A save publishes an EntityChangedEventData (EntityDeletedEventData if deleted) for each changed
/// entity to the local event handlers, inside its transaction.
/// </summary>
public abstract class AbpDbContext<TDbContext> : DbContext, IEfCoreDbContext
    where TDbContext : DbContext
{
    private readonly IServiceProvider _serviceProvider;

    protected AbpDbContext(DbContextOptions<TDbContext> options)
        : base(options)
    {
        _serviceProvider = options.FindExtension<CoreOptionsExtension>()!.ApplicationServiceProvider!;
    }

    protected bool IsMultiTenantFilterEnabled => _serviceProvider.GetRequiredService<IDataFilter>().IsEnabled<IMultiTenant>();

    protected Guid? CurrentTenantId => _serviceProvider.GetRequiredService<ICurrentTenant>().Id;

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        var configureFilter = typeof(AbpDbContext<TDbContext>)
            .GetMethod(nameof(ConfigureMultiTenantFilter), BindingFlags.Instance | BindingFlags.NonPublic)!;
        foreach (var entityType in modelBuilder.Model.GetEntityTypes().Select(t => t.ClrType)
                     .Where(typeof(IMultiTenant).IsAssignableFrom).ToList())
        {
            // Only the tenant filter is configured; ABP also adds a soft-delete filter and
            // property conventions for each entity.
            configureFilter.MakeGenericMethod(entityType).Invoke(this, [modelBuilder]);
        }
    }

    private void ConfigureMultiTenantFilter<TEntity>(ModelBuilder modelBuilder)
        where TEntity : class, IMultiTenant
    {
        modelBuilder.Entity<TEntity>().HasQueryFilter(e => !IsMultiTenantFilterEnabled || e.TenantId == CurrentTenantId);
    }

    public override async Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess,
        CancellationToken cancellationToken = default)
    {
        var changedEntities = ChangeTracker.Entries()
            .Where(e => e.State is EntityState.Added or EntityState.Modified or EntityState.Deleted)
            .Select(e => (e.Entity, Deleted: e.State == EntityState.Deleted))
            .ToList();
        await using var transaction = Database.CurrentTransaction == null
            ? await Database.BeginTransactionAsync(cancellationToken)
            : null;
        var result = await base.SaveChangesAsync(false, cancellationToken);
        // Only changed events, or deleted ones for removals, are published, all to handlers
        // resolved for EntityChangedEventData; ABP also publishes created and updated events.
        foreach (var (entity, deleted) in changedEntities)
        {
            var eventType = typeof(EntityChangedEventData<>).MakeGenericType(entity.GetType());
            var handlerType = typeof(ILocalEventHandler<>).MakeGenericType(eventType);
            var eventData = Activator.CreateInstance(
                deleted ? typeof(EntityDeletedEventData<>).MakeGenericType(entity.GetType()) : eventType, entity);
            foreach (var handler in _serviceProvider.GetServices(handlerType))
            {
                await (Task)handlerType.GetMethod(nameof(ILocalEventHandler<object>.HandleEventAsync))!
                    .Invoke(handler, [eventData])!;
            }
        }

        if (transaction != null)
        {
            await transaction.CommitAsync(cancellationToken);
        }

        if (acceptAllChangesOnSuccess)
        {
            ChangeTracker.AcceptAllChanges();
        }

        return result;
    }
}
