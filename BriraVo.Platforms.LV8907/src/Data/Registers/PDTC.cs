/*
 * Turns the fast startup mode off (0) or on (1), where on drives with the duty cycle chosen by
 * PDTSEL.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("PDTC: Fast startup operation mode")]
    public enum PDTC {
        [EnumDescription("Off")]
        Off = 0,
        [EnumDescription("Driven with the duty-cycle defined by PDTSEL")]
        On = 1,
    }
}
