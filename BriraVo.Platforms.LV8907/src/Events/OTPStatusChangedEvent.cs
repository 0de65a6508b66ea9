/*
 * Empty subclass that gives OTPStatusData its own AsyncPubSubEvent type.
 */
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.Platforms.LV8907.Events
{
    public class OTPStatusChangedEvent : AsyncPubSubEvent<OTPStatusData>
    {
    }
}
