// Stand-in for Volo.Abp.EntityFrameworkCore, which NuGet does not serve here.
namespace Volo.Abp.EntityFrameworkCore;

public class AbpDbContextOptions
{
    internal Action<AbpDbContextConfigurationContext> ConfigureAction { get; private set; }

    public void Configure(Action<AbpDbContextConfigurationContext> action)
    {
        ConfigureAction = action;
    }
}
