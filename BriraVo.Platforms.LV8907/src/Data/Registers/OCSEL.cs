/*
 * Maps 0 to 3 to over-current thresholds given as an offset above CLSEL of 25 mV times (value +
 * 1), so ocsel2 reads CLSEL + 75 mV.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("OCSEL: Selects Over current threshold voltage")]
    public enum OCSEL {
        [EnumDescription("CLSEL +  25 mV")]
        ocsel0 = 0,
        [EnumDescription("CLSEL +  50 mV")]
        ocsel1 = 1,
        [EnumDescription("CLSEL +  75 mV")]
        ocsel2 = 2,
        [EnumDescription("CLSEL + 100 mV")]
        ocsel3 = 3,
    }
}
