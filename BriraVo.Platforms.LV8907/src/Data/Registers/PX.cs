/*
 * Coarse P-gain: a stored value n from 0 to 6 means a gain of 2^n, so px5 is 32x, while 7 is
 * labeled cut instead of a gain.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("PX: P-gain coarse")]
    public enum PX {
        [EnumDescription("1x")]
        px0 = 0,
        [EnumDescription("2x")]
        px1 = 1,
        [EnumDescription("4x")]
        px2 = 2,
        [EnumDescription("8x")]
        px3 = 3,
        [EnumDescription("16x")]
        px4 = 4,
        [EnumDescription("32x")]
        px5 = 5,
        [EnumDescription("64x")]
        px6 = 6,
        [EnumDescription("cut")]
        px7 = 7,
    }
}
