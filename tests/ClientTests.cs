/*
 * Checks the device and alarm setting repositories through a shared class fixture. Every helper
 * below hands one call to the fixture's InScopeAsync with a tenant id, or null for none, so each
 * read, write and delete runs as a separate call under that tenant. The tests cover lookups by
 * code or id across tenants, rejection of a code already used in another tenant, the tenant query
 * filter on plain queries, and how saves and deletes refresh or drop cached entries. One fixture
 * instance serves every test in the class, so each test uses its own device code and fresh Guids.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Xunit;
using Zalvotia.Ics.SettlingTank.Clients;
using Zalvotia.Ics.SettlingTank.EntityFrameworkCore;
using static Zalvotia.Ics.SettlingTank.Tests.SettlingTankFixture;

namespace Zalvotia.Ics.SettlingTank.Tests;

public class ClientTests : IClassFixture<SettlingTankFixture>
{
    private readonly SettlingTankFixture _fixture;

    public ClientTests(SettlingTankFixture fixture)
    {
        _fixture = fixture;
    }

    [Fact]
    public async Task GetCacheAsync_finds_a_device_of_any_tenant_by_code()
    {
        var device = await SaveDeviceAsync(TenantA, "D-1");

        // Tenant B and the host (null) both get tenant A's device, so the lookup by code is not
        // limited to the caller's tenant.
        Assert.Equal(device.Id, (await GetDeviceAsync(TenantB, "D-1")).Id);
        Assert.Equal(device.Id, (await GetDeviceAsync(null, "D-1")).Id);
        // An unknown code gives null rather than an exception.
        Assert.Null(await GetDeviceAsync(TenantB, "D-unknown"));

        // The test expects the delete on its own to invalidate the cached entry, since even the
        // owning tenant then gets null.
        await DeleteAsync(TenantA, device);
        Assert.Null(await GetDeviceAsync(TenantA, "D-1"));
    }

    [Fact]
    public async Task Saving_caches_the_device_and_rejects_a_code_used_in_another_tenant()
    {
        var device = await SaveDeviceAsync(TenantA, "D-2");

        // A second save of the same code under another tenant must throw with exactly this message
        // and must add no row; IgnoreQueryFilters makes the count span all tenants, giving 1.
        var error = await Assert.ThrowsAsync<UserFriendlyException>(() => SaveDeviceAsync(TenantB, "D-2"));
        Assert.Equal("设备号【D-2】已使用，无法再绑定！", error.Message);
        Assert.Equal(1, await _fixture.InScopeAsync(null,
            (SettlingTankDbContext c) => c.SettlingTankClients.IgnoreQueryFilters().CountAsync(x => x.Code == "D-2")));
        // The rejected save leaves tenant A's device as the one tenant B sees.
        Assert.Equal(device.Id, (await GetDeviceAsync(TenantB, "D-2")).Id);

        // With its row gone, only the entry that the save cached still knows the device.
        await _fixture.InScopeAsync(null, (SettlingTankDbContext c) =>
            c.SettlingTankClients.IgnoreQueryFilters().Where(x => x.Code == "D-2").ExecuteDeleteAsync());
        // ExecuteDeleteAsync issues SQL without going through SaveChangesAsync, so no change event
        // is published, and the cached copy keeps tenant A as its TenantId.
        var cached = await GetDeviceAsync(TenantA, "D-2");
        Assert.Equal((device.Id, "D-2", TenantA), (cached.Id, cached.Code, cached.TenantId));
    }

    [Fact]
    public async Task Queries_see_only_the_current_tenants_devices()
    {
        await SaveDeviceAsync(TenantA, "D-3");

        // The repository's queryable carries the tenant filter: under tenant A the row passes
        // e.TenantId == CurrentTenantId and counts 1, and under tenant B the same code counts 0.
        Assert.Equal(1, await CountDevicesAsync(TenantA, "D-3"));
        Assert.Equal(0, await CountDevicesAsync(TenantB, "D-3"));
    }

    [Fact]
    public async Task GetCacheAsync_loads_an_alarm_setting_of_any_tenant_by_id()
    {
        var setting = new SettlingTankClientAlarmSetting(Guid.NewGuid()) { TenantId = TenantA };
        // Saved by another application, so this one's cache has no entry for it.
        using (var other = await _fixture.StartApplicationAsync())
        {
            await _fixture.InScopeAsync(TenantA,
                (ISettlingTankClientAlarmSettingRepository r) => r.InsertAsync(setting, autoSave: true), other);
            await other.ShutdownAsync();
        }

        // Tenant B gets a setting owned by tenant A, loaded without any entry cached by this
        // application.
        Assert.Equal(TenantA, (await GetAlarmSettingAsync(TenantB, setting.Id)).TenantId);
        // Unlike the device lookup, an unknown id throws EntityNotFoundException.
        await Assert.ThrowsAsync<EntityNotFoundException>(() => GetAlarmSettingAsync(TenantB, Guid.NewGuid()));
    }

    [Fact]
    public async Task Saving_an_alarm_setting_refreshes_its_host_level_cache_entry()
    {
        var setting = new SettlingTankClientAlarmSetting(Guid.NewGuid()) { TenantId = TenantA };
        await _fixture.InScopeAsync(TenantA,
            (ISettlingTankClientAlarmSettingRepository r) => r.InsertAsync(setting, autoSave: true));
        // Reading once before the change means a stale entry would still report tenant A below.
        Assert.Equal(TenantA, (await GetAlarmSettingAsync(TenantA, setting.Id)).TenantId);

        // Fetched under tenant A, so the filter lets the row through; the tracked change to
        // TenantId is saved by the overridden SaveChangesAsync, which publishes a changed event.
        await _fixture.InScopeAsync(TenantA, async (SettlingTankDbContext c) =>
        {
            (await c.SettlingTankClientAlarmSettings.SingleAsync(x => x.Id == setting.Id)).TenantId = TenantB;
            return await c.SaveChangesAsync();
        });

        // Asked as tenant A, the lookup now reports tenant B, so the save replaced the entry
        // rather than leaving the old value.
        Assert.Equal(TenantB, (await GetAlarmSettingAsync(TenantA, setting.Id)).TenantId);

        // After this delete even tenant A gets EntityNotFoundException, so the removal reached the
        // cache as well.
        await DeleteAsync(TenantB, setting);
        await Assert.ThrowsAsync<EntityNotFoundException>(() => GetAlarmSettingAsync(TenantA, setting.Id));
    }

    /// <summary>
    /// Builds a device with a fresh Guid under the given tenant and inserts it with autoSave, so
    /// the save and its change events run inside this call; the inserted instance is returned.
    /// </summary>
    private Task<SettlingTankClient> SaveDeviceAsync(Guid tenantId, string code)
    {
        var device = new SettlingTankClient(Guid.NewGuid()) { Code = code, TenantId = tenantId };
        return _fixture.InScopeAsync(tenantId, (ISettlingTankClientRepository r) => r.InsertAsync(device, autoSave: true));
    }

    /// <summary>
    /// Remove attaches a detached instance as Deleted, so the save deletes by key and publishes an
    /// EntityDeletedEventData.
    /// </summary>
    private Task<int> DeleteAsync(Guid tenantId, object entity)
    {
        return _fixture.InScopeAsync(tenantId, (SettlingTankDbContext c) =>
        {
            c.Remove(entity);
            return c.SaveChangesAsync();
        });
    }

    /// <summary>
    /// A null tenant looks the device up as the host.
    /// </summary>
    private Task<SettlingTankClient> GetDeviceAsync(Guid? tenantId, string code)
    {
        return _fixture.InScopeAsync(tenantId, (ISettlingTankClientRepository r) => r.GetCacheAsync(code));
    }

    /// <summary>
    /// Counts through the repository's queryable so the tenant query filter applies, unlike the
    /// IgnoreQueryFilters count in the second test.
    /// </summary>
    private Task<int> CountDevicesAsync(Guid tenantId, string code)
    {
        return _fixture.InScopeAsync(tenantId, async (ISettlingTankClientRepository r) =>
            await r.AsyncExecuter.CountAsync((await r.GetQueryableAsync()).Where(x => x.Code == code)));
    }

    /// <summary>
    /// Goes through the cached lookup under the given tenant, so an unknown id surfaces as
    /// EntityNotFoundException.
    /// </summary>
    private Task<SettlingTankClientAlarmSetting> GetAlarmSettingAsync(Guid tenantId, Guid id)
    {
        return _fixture.InScopeAsync(tenantId, (ISettlingTankClientAlarmSettingRepository r) => r.GetCacheAsync(id));
    }
}
