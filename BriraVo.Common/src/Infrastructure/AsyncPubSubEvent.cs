using System.Threading.Tasks;
using Prism.Events;

namespace BriraVo.Common.Infrastructure
{
    /// <summary>
    /// Delivers each Publish to the subscribers on a pool thread, so the publisher never waits for
    /// them.
    /// </summary>
    public class AsyncPubSubEvent<TPayload> : PubSubEvent<TPayload>
    {
        public override void Publish(TPayload payload)
        {
            Task.Run(() => base.Publish(payload));
        }
    }
}
