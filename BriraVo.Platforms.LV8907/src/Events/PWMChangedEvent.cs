using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.Platforms.LV8907.Events
{
    /// <summary>
    /// The PWM output of the board: state, frequency and duty.
    /// </summary>
    public class PWMChangedEvent : AsyncPubSubEvent<PWMData>
    {
    }
}
