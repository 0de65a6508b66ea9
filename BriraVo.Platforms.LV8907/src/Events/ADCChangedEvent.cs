using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.Platforms.LV8907.Events
{
    /// <summary>
    /// New ADC readings of the board.
    /// </summary>
    public class ADCChangedEvent : AsyncPubSubEvent<ADCRowEventData>
    {
    }
}
