/*
 * At 0% input duty, 0 selects off and 1 drives with the duty cycle set by ZPSEL.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("PWMZP: Operation for input PWM duty-cycle = 0%")]
    public enum PWMZP {
        [EnumDescription("Off")]
        Off = 0,
        [EnumDescription("Driven with the duty-cycle defined by ZPSEL")]
        On = 1,
    }
}
