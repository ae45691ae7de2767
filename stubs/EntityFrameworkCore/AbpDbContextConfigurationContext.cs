// Stand-in for Volo.Abp.EntityFrameworkCore, which NuGet does not serve here.
using Microsoft.EntityFrameworkCore;

namespace Volo.Abp.EntityFrameworkCore;

/// <summary>
/// Lacks ABP's ServiceProvider and ConnectionStringName properties.
/// </summary>
public class AbpDbContextConfigurationContext
{
    public AbpDbContextConfigurationContext(string connectionString, DbContextOptionsBuilder dbContextOptions)
    {
        ConnectionString = connectionString;
        DbContextOptions = dbContextOptions;
    }

    public string ConnectionString { get; }

    public DbContextOptionsBuilder DbContextOptions { get; }
}
