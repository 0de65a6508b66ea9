// Stand-in for Prism (Prism.Events.IEventAggregator): no Prism package is served here.
namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEvent GetEvent<TEvent>() where TEvent : EventBase, new();
    }
}
