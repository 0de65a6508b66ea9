/*
 * Sixteen mask periods for the six windows, in even 1.875-degree steps.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("MSKRSTNUM1_SIX: Mask period for 6 windows")]
    public enum MSKRST1_6
    {
        /// <summary>
        /// The period is the code plus one, times 1.875 degrees: deg0 is 1.875, deg7 (0x07) is 8 x
        /// 1.875 = 15.000, and deg15 is 30.000.
        /// </summary>
        [EnumDescription(" 1.875deg")]
        deg0 = 0x00,
        [EnumDescription(" 3.750deg")]
        deg1 = 0x01,
        [EnumDescription(" 5.625deg")]
        deg2 = 0x02,
        [EnumDescription(" 7.500deg")]
        deg3 = 0x03,
        [EnumDescription(" 9.375deg")]
        deg4 = 0x04,
        [EnumDescription("11.250deg")]
        deg5 = 0x05,
        [EnumDescription("13.125deg")]
        deg6 = 0x06,
        [EnumDescription("15.000deg")]
        deg7 = 0x07,
        /// <summary>
        /// Example: deg8 at 0x08 is 9 x 1.875 = 16.875 degrees.
        /// </summary>
        [EnumDescription("16.875deg")]
        deg8 = 0x08,
        [EnumDescription("18.750deg")]
        deg9 = 0x09,
        [EnumDescription("20.625deg")]
        deg10 = 0x0a,
        [EnumDescription("22.500deg")]
        deg11 = 0x0b,
        [EnumDescription("24.375deg")]
        deg12 = 0x0c,
        [EnumDescription("26.250deg")]
        deg13 = 0x0d,
        [EnumDescription("28.125deg")]
        deg14 = 0x0e,
        [EnumDescription("30.000deg")]
        deg15 = 0x0f
    }
}
