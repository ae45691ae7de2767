// Stand-in for Volo.Abp.Data, which NuGet does not serve here.
namespace Volo.Abp.Data;

public interface IDataFilter
{
    IDisposable Disable<TFilter>() where TFilter : class;

    bool IsEnabled<TFilter>() where TFilter : class;
}
