// Stand-in for Volo.Abp.Data, which NuGet does not serve here.
using System.Collections.Immutable;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Data;

public class DataFilter : IDataFilter, ISingletonDependency
{
    private readonly AsyncLocal<ImmutableHashSet<Type>> _disabled = new();

    public IDisposable Disable<TFilter>() where TFilter : class
    {
        var previous = _disabled.Value;
        _disabled.Value = (previous ?? ImmutableHashSet<Type>.Empty).Add(typeof(TFilter));
        return new DisposeAction(() => _disabled.Value = previous);
    }

    public bool IsEnabled<TFilter>() where TFilter : class
    {
        // Enabled unless disabled here; ABP also honours AbpDataFilterOptions default states.
        return _disabled.Value?.Contains(typeof(TFilter)) != true;
    }
}
