/*
 * At 100% input duty, 0 selects off and 1 drives with the duty cycle set by FLSEL.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("PWMFL: Operation for input PWM duty-cycle = 100%")]
    public enum PWMFL {
        [EnumDescription("Off")]
        Off = 0,
        [EnumDescription("Driven with the duty-cycle defined by FLSEL")]
        On = 1,
    }
}
