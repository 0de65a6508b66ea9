// Stand-in for Prism (Prism.Events.SubscriptionToken): no Prism package is served here.
namespace Prism.Events
{
    /// <summary>
    /// Returned by Subscribe; the callers keep the delegate and unsubscribe with it instead.
    /// </summary>
    public class SubscriptionToken
    {
    }
}
