/*
 * Holds device values as plain settable properties with no logic or checks: OTP status bytes, six
 * gain bytes, two uint speed values, a watchdog duty, and a PWM duty paired with a brake state, so
 * their ranges depend on whoever fills them.
 */
namespace BriraVo.LV8907.StandardProtocol.Data.Rows
{
    internal class OTPStatusRow
    {
        public byte errorcode { get; set; }
        public byte crc { get; set; }
        public byte seed { get; set; }
    }

    internal class LoopGainRow
    {
        public byte pxgain { get; set; }
        public byte pggain { get; set; }
        public byte ixgain { get; set; }
        public byte iggain { get; set; }
        public byte txgain { get; set; }
        public byte tggain { get; set; }
    }

    internal class TaghRow
    {
        public uint SpeedH { get; set; }
    }

    internal class WdtselRow
    {
        public uint wdtduty { get; set; }
    }

    internal class TaglRow
    {
        public uint SpeedL { get; set; }
    }

    internal class RegisterPwmRow
    {
        public Enums.Communication.BRKState BRK { get; set; }
        public uint Duty { get; set; }
    }
}
