// Stand-in for Volo.Abp.Ddd.Domain, which NuGet does not serve here.
namespace Volo.Abp.Domain.Entities.Events;

public class EntityChangedEventData<TEntity>
{
    public EntityChangedEventData(TEntity entity)
    {
        Entity = entity;
    }

    public TEntity Entity { get; }
}
