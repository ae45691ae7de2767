/*
 * Checks the module's wiring and plain persistence through a shared class fixture. The first test
 * walks every entity type in the context's model, requiring five of them, each with a repository
 * class named after it behind IRepository<T, Guid> and a table named after it plus "s". It then
 * shows on a bare ModelBuilder that a TablePrefix is put in front of the table name. The second
 * test inserts a record, an alert record and a verification setting and reads each back by id
 * through its own repository interface.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Xunit;
using Zalvotia.Ics.SettlingTank.Clients;
using Zalvotia.Ics.SettlingTank.EntityFrameworkCore;
using Zalvotia.Ics.SettlingTank.Records;

namespace Zalvotia.Ics.SettlingTank.Tests;

public class ModuleTests : IClassFixture<SettlingTankFixture>
{
    private readonly SettlingTankFixture _fixture;

    public ModuleTests(SettlingTankFixture fixture)
    {
        _fixture = fixture;
    }

    [Fact]
    public void Each_entity_has_its_repository_and_table()
    {
        using var scope = _fixture.Application.ServiceProvider.CreateScope();
        var entityTypes = scope.ServiceProvider.GetRequiredService<SettlingTankDbContext>().Model.GetEntityTypes().ToList();
        // Adding or removing an entity type in the context changes this count, so it must be
        // updated with the model.
        Assert.Equal(5, entityTypes.Count);
        foreach (var entityType in entityTypes)
        {
            var repositoryType = typeof(IRepository<,>).MakeGenericType(entityType.ClrType, typeof(Guid));
            // For SettlingTankClient this means SettlingTankClientRepository and table
            // SettlingTankClients; GetRequiredService throws if no repository is registered for
            // the type.
            Assert.Equal(entityType.ClrType.Name + "Repository", scope.ServiceProvider.GetRequiredService(repositoryType).GetType().Name);
            Assert.Equal(entityType.ClrType.Name + "s", entityType.GetTableName());
        }

        // A new ModelBuilder, not the context's model, takes the "Ics" prefix, giving "Ics" +
        // "SettlingTankClients".
        var builder = new ModelBuilder();
        builder.ConfigureSettlingTank(options => options.TablePrefix = "Ics");
        Assert.Equal("IcsSettlingTankClients", builder.Model.FindEntityType(typeof(SettlingTankClient))!.GetTableName());
    }

    [Fact]
    public async Task Records_and_verification_settings_are_read_back_through_their_repositories()
    {
        await AssertReadBackAsync<ISettlingTankRecordRepository, SettlingTankRecord>(new(Guid.NewGuid()));
        await AssertReadBackAsync<ISettlingTankAlertRecordRepository, SettlingTankAlertRecord>(new(Guid.NewGuid()));
        await AssertReadBackAsync<ISettlingTankClientVerificationSettingRepository, SettlingTankClientVerificationSetting>(
            new(Guid.NewGuid()));
    }

    private async Task AssertReadBackAsync<TRepository, TEntity>(TEntity entity)
        where TRepository : IRepository<TEntity, Guid>
        where TEntity : Entity<Guid>
    {
        // Runs with a null tenant, because these entity types are not multi-tenant.
        await _fixture.InScopeAsync(null, (TRepository r) => r.InsertAsync(entity, autoSave: true));
        // GetAsync throws EntityNotFoundException when no row has the id, so a pass shows that
        // autoSave wrote the row.
        Assert.Equal(entity.Id, (await _fixture.InScopeAsync(null, (TRepository r) => r.GetAsync(entity.Id))).Id);
    }
}
