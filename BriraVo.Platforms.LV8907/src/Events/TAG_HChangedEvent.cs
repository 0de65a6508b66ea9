/*
 * Empty subclass that gives TAG_HData its own AsyncPubSubEvent type.
 */
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.Platforms.LV8907.Events
{
    public class TAG_HChangedEvent : AsyncPubSubEvent<TAG_HData>
    {
    }
}
