// Stand-in for Volo.Abp.Caching, which NuGet does not serve here.
namespace Volo.Abp.Caching;

/// <summary>Keys are scoped by the current tenant.</summary>
public interface IDistributedCache<TCacheItem, TCacheKey> where TCacheItem : class
{
    /// <summary>Else caches the factory's result, unless it is null.</summary>
    Task<TCacheItem> GetOrAddAsync(TCacheKey key, Func<Task<TCacheItem>> factory);

    Task SetAsync(TCacheKey key, TCacheItem value);
}
