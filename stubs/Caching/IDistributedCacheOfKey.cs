// Stand-in for Volo.Abp.Caching, which NuGet does not serve here.
namespace Volo.Abp.Caching;

public interface IDistributedCache<TCacheItem, TCacheKey> where TCacheItem : class
{
    Task<TCacheItem> GetOrAddAsync(TCacheKey key, Func<Task<TCacheItem>> factory);

    Task SetAsync(TCacheKey key, TCacheItem value);

    Task RemoveAsync(TCacheKey key);
}
