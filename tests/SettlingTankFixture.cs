/*
 * Boots the example host module against a temporary SQLite file, creates its schema once and
 * deletes the file on teardown. InScopeAsync resolves a service in a fresh DI scope under a chosen
 * tenant, and StartApplicationAsync can start further applications on the same file.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.MultiTenancy;
using Xunit;
using Zalvotia.Ics.SettlingTank.EntityFrameworkCore;
using Zalvotia.Ics.SettlingTank.Example;

namespace Zalvotia.Ics.SettlingTank.Tests;

/// <summary>
/// Starts the example's host module on a SQLite database of its own, one per test class.
/// </summary>
public class SettlingTankFixture : IAsyncLifetime
{
    /// <summary>
    /// Static, so every fixture instance shares both tenant ids.
    /// </summary>
    public static readonly Guid TenantA = Guid.NewGuid();
    public static readonly Guid TenantB = Guid.NewGuid();

    private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"settlingtank-{Guid.NewGuid():N}.db");

    public IAbpApplicationWithInternalServiceProvider Application { get; private set; }

    public async Task<IAbpApplicationWithInternalServiceProvider> StartApplicationAsync()
    {
        var application = await AbpApplicationFactory.CreateAsync<SettlingTankExampleHostModule>(options =>
        {
            options.Configuration.BasePath = AppContext.BaseDirectory;
            // Pooling is off so that no pooled connection holds the file open when DisposeAsync
            // deletes it.
            options.Configuration.CommandLineArgs = [$"--ConnectionStrings:SettlingTank=Data Source={_databasePath};Pooling=False"];
        });
        await application.InitializeAsync();
        return application;
    }

    /// <summary>Runs the action on a service of a new DI scope, with the tenant current.</summary>
    public async Task<T> InScopeAsync<TService, T>(Guid? tenantId, Func<TService, Task<T>> action,
        IAbpApplicationWithInternalServiceProvider application = null)
    {
        using var scope = (application ?? Application).ServiceProvider.CreateScope();
        // The previous tenant is restored when this block ends, before the scope is disposed.
        using (scope.ServiceProvider.GetRequiredService<ICurrentTenant>().Change(tenantId))
        {
            return await action(scope.ServiceProvider.GetRequiredService<TService>());
        }
    }

    public async Task InitializeAsync()
    {
        Application = await StartApplicationAsync();
        // A null tenant makes the host current while the schema is created.
        await InScopeAsync(null, (SettlingTankDbContext context) => context.Database.EnsureCreatedAsync());
    }

    public async Task DisposeAsync()
    {
        await Application.ShutdownAsync();
        Application.Dispose();
        // Runs after shutdown, once the application no longer uses the file.
        File.Delete(_databasePath);
    }
}
