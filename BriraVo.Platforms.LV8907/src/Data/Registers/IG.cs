/*
 * Fine I-gain factors in eighths, listed from smallest to largest.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("IG: I-gain fine")]
    public enum IG
    {
        /// <summary>
        /// The value counts down: code n gives (8 - n)/8, so ig7 (0x07) is 1/8 and ig0 (0x00) is
        /// 1x.
        /// </summary>
        [EnumDescription("1/8")]
        ig7 = 0x07,
        [EnumDescription("2/8")]
        ig6 = 0x06,
        [EnumDescription("3/8")]
        ig5 = 0x05,
        [EnumDescription("4/8")]
        ig4 = 0x04,
        [EnumDescription("5/8")]
        ig3 = 0x03,
        [EnumDescription("6/8")]
        ig2 = 0x02,
        [EnumDescription("7/8")]
        ig1 = 0x01,
        [EnumDescription("1x")]
        ig0 = 0x00
    }
}
