// Stand-in for Volo.Abp.Ddd.Domain, which NuGet does not serve here.
namespace Volo.Abp.Domain.Entities.Events;

/// <summary>
/// Published for an entity that a save adds, modifies or deletes.
/// </summary>
public class EntityChangedEventData<TEntity>
{
    public EntityChangedEventData(TEntity entity)
    {
        Entity = entity;
    }

    public TEntity Entity { get; }
}
