/*
 * Sets the PWM input polarity: 0 is active high and 1 is active low; the member name Hight is kept
 * as spelled.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("PWMIN_INV: PWM input signal polarity")]
    public enum PWMIN_INV {
        [EnumDescription("Active high")]
        Hight = 0,
        [EnumDescription("Active low")]
        Low = 1,
    }
}
