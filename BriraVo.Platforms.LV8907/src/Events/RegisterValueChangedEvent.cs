using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Events
{
    /// <summary>
    /// The value of the register field TRegister (a type of Data.Registers, matched by its name).
    /// </summary>
    public class RegisterValueChangedEvent<TRegister> : AsyncPubSubEvent<byte>
    {
    }
}
