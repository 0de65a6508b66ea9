using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Events
{
    /// <summary>
    /// New FG reading (period of the speed signal) of the board.
    /// </summary>
    public class FGValueChangedEvent : AsyncPubSubEvent<int>
    {
    }
}
