// Stand-in for Volo.Abp.EventBus, which NuGet does not serve here.
namespace Volo.Abp.EventBus;

public interface ILocalEventHandler<in TEvent>
{
    Task HandleEventAsync(TEvent eventData);
}
