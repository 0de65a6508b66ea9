/*
 * Coarse I-gain factors as powers of two, keyed by sixteen codes.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("IX: I-gain coarse")]
    public enum IX
    {
        /// <summary>
        /// Codes 0x00 to 0x06 raise the gain from 1x to 64x, and codes 0x09 to 0x0e lower it from
        /// 1/2x to 1/64x.
        /// </summary>
        [EnumDescription("cut")]
        a = 0x0f,
        [EnumDescription("1/64x")]
        b = 0x0e,
        [EnumDescription("1/32x")]
        c = 0x0d,
        [EnumDescription("1/16x")]
        d = 0x0c,
        [EnumDescription("1/8x")]
        e = 0x0b,
        [EnumDescription("1/4x")]
        f = 0x0a,
        [EnumDescription("1/2x")]
        g = 0x09,
        [EnumDescription("1x")]
        h = 0x00,
        [EnumDescription("2x")]
        i = 0x01,
        [EnumDescription("4x")]
        j = 0x02,
        [EnumDescription("8x")]
        k = 0x03,
        [EnumDescription("16x")]
        l = 0x04,
        [EnumDescription("32x")]
        m = 0x05,
        [EnumDescription("64x")]
        n = 0x06,
        /// <summary>
        /// Two codes say cut (0x07 and 0x0f) and two say 1x (0x00 and 0x08), so a description does
        /// not identify a single value.
        /// </summary>
        [EnumDescription("cut")]
        o = 0x07,
        [EnumDescription("1x")]
        p = 0x08,
    }
}
