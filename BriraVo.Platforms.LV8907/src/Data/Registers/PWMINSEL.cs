/*
 * Chooses the pin the PWM input is taken from: 0 for HVPIN at VS level, 1 for LVPIN at logic
 * level.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("PWMINSEL: Input duty source selection")]
    public enum PWMINSEL {
        [EnumDescription("PWM input taken from pin HVPIN (VS level)")]
        fromHVPIN = 0,
        [EnumDescription("PWM input taken from pin LVPIN (logic level)")]
        fromLVPIN = 1,
    }
}
