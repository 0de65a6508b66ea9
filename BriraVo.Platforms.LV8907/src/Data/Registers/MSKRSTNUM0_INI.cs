/*
 * Sixteen energization widths for six-window recovery mode, with the same degree table as the
 * normal six-window energization width setting.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("MSKRSTNUM0_INI: Energization width for 6-window recovery mode")]
    public enum MSKRSTNUM0_INI
    {
        /// <summary>
        /// Codes 0x00 to 0x07 rise by 3.75 degrees each, so deg7 is 15.00 + 7 x 3.75 = 41.25.
        /// </summary>
        [EnumDescription("15.00deg")]
        deg0 = 0x00,
        [EnumDescription("18.75deg")]
        deg1 = 0x01,
        [EnumDescription("22.50deg")]
        deg2 = 0x02,
        [EnumDescription("26.25deg")]
        deg3 = 0x03,
        [EnumDescription("30.00deg")]
        deg4 = 0x04,
        [EnumDescription("33.75deg")]
        deg5 = 0x05,
        [EnumDescription("37.50deg")]
        deg6 = 0x06,
        [EnumDescription("41.25deg")]
        deg7 = 0x07,
        /// <summary>
        /// Codes 0x08 to 0x0f rise in smaller, uneven steps, from 43.10 to 56.05 degrees.
        /// </summary>
        [EnumDescription("43.10deg")]
        deg8 = 0x08,
        [EnumDescription("44.95deg")]
        deg9 = 0x09,
        [EnumDescription("46.80deg")]
        deg10 = 0x0a,
        [EnumDescription("48.65deg")]
        deg11 = 0x0b,
        [EnumDescription("50.05deg")]
        deg12 = 0x0c,
        [EnumDescription("52.35deg")]
        deg13 = 0x0d,
        [EnumDescription("54.20deg")]
        deg14 = 0x0e,
        [EnumDescription("56.05deg")]
        deg15 = 0x0f
    }
}
