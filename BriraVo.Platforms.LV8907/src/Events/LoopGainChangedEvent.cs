/*
 * Event type that carries LoopGainData through the AsyncPubSubEvent base class.
 */
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.Platforms.LV8907.Events
{
    public class LoopGainChangedEvent : AsyncPubSubEvent<LoopGainData>
    {
    }
}
