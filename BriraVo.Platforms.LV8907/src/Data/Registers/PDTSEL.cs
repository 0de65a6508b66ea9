/*
 * Maps 0 to 3 to fast start-up duty cycles of 25% times (value + 1), so DutyCycle75 stores 2 and
 * DutyCycle100 stores 3.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("PDTSEL: Fast Start-up motor operation")]
    public enum PDTSEL {
        [EnumDescription("25%")]
        DutyCycle25 = 0,
        [EnumDescription("50%")]
        DutyCycle50 = 1,
        [EnumDescription("75%")]
        DutyCycle75 = 2,
        [EnumDescription("100%")]
        DutyCycle100 = 3,
    }
}
