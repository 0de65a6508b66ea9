/*
 * Decides whether PWM at 0% or 100%, or with no PWM frequency, asserts the DIAG pin (0) or is not
 * reported there (1).
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("PPDOSEL: PWM 0% or 100%, or \"No PWM frequency\"")]
    public enum PPDOSEL {
        [EnumDescription("Assert DIAG pin")]
        Assert = 0,
        [EnumDescription("Do not report to DIAG pin")]
        NotReflect = 1,
    }
}
