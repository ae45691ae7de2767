// Stand-in for Volo.Abp.Caching, which NuGet does not serve here.
namespace Volo.Abp.Caching;

public interface IDistributedCache<TCacheItem> : IDistributedCache<TCacheItem, string>
    where TCacheItem : class
{
}
