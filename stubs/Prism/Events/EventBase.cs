// Stand-in for Prism (Prism.Events.EventBase): no Prism package is served here.
namespace Prism.Events
{
    /// <summary>
    /// Base of every event the aggregator hands out.
    /// </summary>
    public abstract class EventBase
    {
    }
}
