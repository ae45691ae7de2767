// Stand-in for Volo.Abp.Ddd.Domain, which NuGet does not serve here.
namespace Volo.Abp.Domain.Entities;

public class EntityNotFoundException : AbpException
{
    public EntityNotFoundException(Type entityType, object id)
        : base($"There is no {entityType.FullName} with id {id}.")
    {
    }
}
