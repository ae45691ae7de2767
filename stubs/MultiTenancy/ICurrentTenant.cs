// Stand-in for Volo.Abp.MultiTenancy, which NuGet does not serve here.
namespace Volo.Abp.MultiTenancy;

public interface ICurrentTenant
{
    Guid? Id { get; }

    /// <summary>Null is the host; the change lasts until the result is disposed.</summary>
    IDisposable Change(Guid? id);
}
