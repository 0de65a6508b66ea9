/*
 * Chooses what follows an over-current event: 0 recovers automatically, while 1 latches the IC
 * off.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("OCPLT: Over-current recovery mode")]
    public enum OCPLT {
        [EnumDescription("Auto recover after over-current")]
        Auto = 0,
        [EnumDescription("Latch the IC off after over-current")]
        Latch = 1,
    }
}
