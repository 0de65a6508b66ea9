/*
 * Chooses whether an open connector fault is reported (0) or masked (1); the member names only
 * repeat the value.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("OOPOEN: Open connector protection")]
    public enum OOPOEN {
        [EnumDescription("Report error")]
        OOPOEN0 = 0,
        [EnumDescription("Mask error")]
        OOPOEN1 = 1,
    }
}
