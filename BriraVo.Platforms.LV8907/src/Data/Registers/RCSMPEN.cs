/*
 * Sets when the checksum is calculated: 0 only at startup, OTP writing and loading, 1 also every 1
 * ms while the motor runs.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("RCSMPEN: Checksum calcuration timing")]
    public enum RCSMPEN {
        [EnumDescription("only at startup, OTP writing and loading")]
        calc0 = 0,
        [EnumDescription("plus at 1ms periodically during motor running")]
        calc1 = 1,
    }
}
