/*
 * Sets the PWM input signal level: 0 is active high, 1 is active low.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("PWMON: PWM input signal level")]
    public enum PWMON {
        [EnumDescription("Active high")]
        Hight = 0,
        [EnumDescription("Active low")]
        Low = 1,
    }
}
