/*
 * Maps the values 0 to 15 of the 2-window mask period to enum members whose labels give degrees.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("MSKRSTNUM1_TWO: Mask period for 2-window")]
    public enum MSKRSTNUM1_TWO {
        /// <summary>
        /// A label is 1.875 degrees times (value + 1), so deg9 = 10 × 1.875 = 18.750; labels under
        /// 10 start with a space to align.
        /// </summary>
        [EnumDescription(" 1.875deg")]
        deg0 = 0,
        [EnumDescription(" 3.750deg")]
        deg1 = 1,
        [EnumDescription(" 5.625deg")]
        deg2 = 2,
        [EnumDescription(" 7.500deg")]
        deg3 = 3,
        [EnumDescription(" 9.375deg")]
        deg4 = 4,
        [EnumDescription("11.250deg")]
        deg5 = 5,
        [EnumDescription("13.125deg")]
        deg6 = 6,
        [EnumDescription("15.000deg")]
        deg7 = 7,
        [EnumDescription("16.875deg")]
        deg8 = 8,
        [EnumDescription("18.750deg")]
        deg9 = 9,
        [EnumDescription("20.625deg")]
        deg10 = 10,
        [EnumDescription("22.500deg")]
        deg11 = 11,
        [EnumDescription("24.375deg")]
        deg12 = 12,
        [EnumDescription("26.250deg")]
        deg13 = 13,
        [EnumDescription("28.125deg")]
        deg14 = 14,
        [EnumDescription("30.000deg")]
        deg15 = 15,
    }
}
