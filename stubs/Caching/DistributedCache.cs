// Stand-in for Volo.Abp.Caching, which NuGet does not serve here.
using Microsoft.Extensions.Caching.Distributed;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Caching;

public class DistributedCache<TCacheItem> : DistributedCache<TCacheItem, string>, IDistributedCache<TCacheItem>
    where TCacheItem : class
{
    public DistributedCache(IDistributedCache cache, ICurrentTenant currentTenant)
        : base(cache, currentTenant)
    {
    }
}
