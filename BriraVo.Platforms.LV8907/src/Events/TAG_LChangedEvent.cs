/*
 * Event type that carries TAG_LData through the AsyncPubSubEvent base class.
 */
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.Platforms.LV8907.Events
{
    public class TAG_LChangedEvent : AsyncPubSubEvent<TAG_LData>
    {
    }
}
