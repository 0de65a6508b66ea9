/*
 * Fine P-gain values, declared from 7 down to 0; a stored value n from 1 to 7 means (8 − n)/8, so
 * pg5 is 3/8, and 0 means the full 1x gain.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("PG: P-gain fine")]
    public enum PG {
        [EnumDescription("1/8")]
        pg7 = 7,
        [EnumDescription("2/8")]
        pg6 = 6,
        [EnumDescription("3/8")]
        pg5 = 5,
        [EnumDescription("4/8")]
        pg4 = 4,
        [EnumDescription("5/8")]
        pg3 = 3,
        [EnumDescription("6/8")]
        pg2 = 2,
        [EnumDescription("7/8")]
        pg1 = 1,
        [EnumDescription("1x")]
        pg0 = 0,
    }
}
