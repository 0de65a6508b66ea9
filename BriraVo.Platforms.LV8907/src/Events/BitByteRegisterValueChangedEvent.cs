using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.Platforms.LV8907.Events
{
    /// <summary>
    /// A named range of a register changed its value.
    /// </summary>
    public class BitByteRegisterValueChangedEvent : AsyncPubSubEvent<BitByteRegister>
    {
    }
}
