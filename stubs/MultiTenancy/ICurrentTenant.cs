// Stand-in for Volo.Abp.MultiTenancy, which NuGet does not serve here.
namespace Volo.Abp.MultiTenancy;

public interface ICurrentTenant
{
    Guid? Id { get; }

    IDisposable Change(Guid? id);
}
