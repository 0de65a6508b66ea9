/*
 * Selects the lock protection mode at over-current, with 0 labeled right away and 1 labeled after
 * motor stop.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("OCP_LAT_CLR: Lock protechtion mode at OCP")]
    public enum OCP_LAT_CLR {
        [EnumDescription("right away")]
        rightAway = 0,
        [EnumDescription("after motor stop")]
        motorStop = 1,
    }
}
