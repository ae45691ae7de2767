/*
 * Saves the device code given as the first argument, then reads it back. After the ABP application
 * starts, one scope creates the database if it is missing and inserts the device, and a second
 * scope looks the device up by code and prints it. A UserFriendlyException prints its message and
 * returns 1, and shutdown runs either way.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.SettlingTank.Clients;
using Zalvotia.Ics.SettlingTank.EntityFrameworkCore;
using Zalvotia.Ics.SettlingTank.Example;

// Configuration files are looked up beside the built program.
using var application = await AbpApplicationFactory.CreateAsync<SettlingTankExampleHostModule>(options =>
    options.Configuration.BasePath = AppContext.BaseDirectory);
await application.InitializeAsync();
try
{
    using (var scope = application.ServiceProvider.CreateScope())
    {
        await scope.ServiceProvider.GetRequiredService<SettlingTankDbContext>().Database.EnsureCreatedAsync();
        await scope.ServiceProvider.GetRequiredService<IRepository<SettlingTankClient, Guid>>()
            .InsertAsync(new SettlingTankClient(Guid.NewGuid()) { Code = args[0] }, autoSave: true);
    }

    using (var scope = application.ServiceProvider.CreateScope())
    {
        var client = await scope.ServiceProvider.GetRequiredService<ISettlingTankClientRepository>().GetCacheAsync(args[0]);
        Console.WriteLine($"Saved device {client.Code}, id {client.Id}");
    }

    return 0;
}
catch (UserFriendlyException e)
{
    Console.WriteLine($"Rejected: {e.Message}");
    return 1;
}
finally
{
    await application.ShutdownAsync();
}
