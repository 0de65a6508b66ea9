/*
 * Maps 0 to 3 to the slope of output duty change used with STEPSEL=1, namely 0.1% per 64 × 2^n
 * pulses, so ROC2 gives 0.1% per 256 pulses.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("PWM_ROC: Slope of output duty change with STEPSEL=1")]
    public enum PWM_ROC {
        [EnumDescription("0.1% per 64 pulses")]
        ROC0 = 0,
        [EnumDescription("0.1% per 128 pulses")]
        ROC1 = 1,
        [EnumDescription("0.1% per 256 pulses")]
        ROC2 = 2,
        [EnumDescription("0.1% per 512 pulses")]
        ROC3 = 3,
    }
}
