/*
 * Maps 0 to 3 to open connector detection times doubling from 160 us, so opdtm3 = 160 × 2³ = 1280
 * us.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("OPDTM: Open connector detection time")]
    public enum OPDTM {
        [EnumDescription("160us")]
        opdtm0 = 0,
        [EnumDescription("320us")]
        opdtm1 = 1,
        [EnumDescription("640us")]
        opdtm2 = 2,
        [EnumDescription("1280us")]
        opdtm3 = 3,
    }
}
