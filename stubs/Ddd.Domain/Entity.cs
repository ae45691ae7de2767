// Stand-in for Volo.Abp.Ddd.Domain, which NuGet does not serve here.
namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey>
{
    protected Entity(TKey id)
    {
        Id = id;
    }

    public virtual TKey Id { get; protected set; }
}
