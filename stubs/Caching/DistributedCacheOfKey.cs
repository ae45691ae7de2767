// Stand-in for Volo.Abp.Caching, which NuGet does not serve here.
using System.Text.Json;
using Microsoft.Extensions.Caching.Distributed;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Caching;

public class DistributedCache<TCacheItem, TCacheKey> : IDistributedCache<TCacheItem, TCacheKey>
    where TCacheItem : class
{
    private readonly IDistributedCache _cache;
    private readonly ICurrentTenant _currentTenant;

    public DistributedCache(IDistributedCache cache, ICurrentTenant currentTenant)
    {
        _cache = cache;
        _currentTenant = currentTenant;
    }

    public async Task<TCacheItem> GetOrAddAsync(TCacheKey key, Func<Task<TCacheItem>> factory)
    {
        var normalizedKey = NormalizeKey(key);
        var bytes = await _cache.GetAsync(normalizedKey);
        if (bytes != null)
        {
            return JsonSerializer.Deserialize<TCacheItem>(bytes);
        }

        var value = await factory();
        if (value != null)
        {
            await _cache.SetAsync(normalizedKey, JsonSerializer.SerializeToUtf8Bytes(value));
        }

        return value;
    }

    public Task SetAsync(TCacheKey key, TCacheItem value)
    {
        return _cache.SetAsync(NormalizeKey(key), JsonSerializer.SerializeToUtf8Bytes(value));
    }

    public Task RemoveAsync(TCacheKey key)
    {
        return _cache.RemoveAsync(NormalizeKey(key));
    }

    private string NormalizeKey(TCacheKey key)
    {
        // Tenant id is always in the key, even when null; ABP adds it only for a tenant and not
        // for items ignoring multi-tenancy.
        return $"{typeof(TCacheItem).FullName},t:{_currentTenant.Id},k:{key}";
    }
}
