// Stand-in for Volo.Abp.Ddd.Domain, which NuGet does not serve here.
namespace Volo.Abp.Domain.Entities.Events;

public class EntityDeletedEventData<TEntity> : EntityChangedEventData<TEntity>
{
    public EntityDeletedEventData(TEntity entity)
        : base(entity)
    {
    }
}
