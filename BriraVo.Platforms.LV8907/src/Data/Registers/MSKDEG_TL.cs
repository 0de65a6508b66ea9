/*
 * Sixteen off-time choices at the commutation tail, given either in degrees or in microseconds.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("MSKDEG_TL: off time at commutation tail")]
    public enum MSKDEG_TL
    {
        /// <summary>
        /// Codes 0x00 to 0x07 give angles from 0.00 to 7.00 degrees; codes 0x08 to 0x0f, which have
        /// bit 3 set, give times from 0.0 to 40.0us.
        /// </summary>
        [EnumDescription("0.00deg")]
        deg0 = 0x00,
        [EnumDescription("0.35deg")]
        deg1 = 0x01,
        [EnumDescription("0.70deg")]
        deg2 = 0x02,
        [EnumDescription("1.05deg")]
        deg3 = 0x03,
        [EnumDescription("2.10deg")]
        deg4 = 0x04,
        [EnumDescription("3.50deg")]
        deg5 = 0x05,
        [EnumDescription("4.90deg")]
        deg6 = 0x06,
        [EnumDescription("7.00deg")]
        deg7 = 0x07,
        /// <summary>
        /// Example: time3 is 0x0b, eight past deg3, and it means 10.0us rather than an angle.
        /// </summary>
        [EnumDescription(" 0.0us")]
        time0 = 0x08,
        [EnumDescription(" 2.0us")]
        time1 = 0x09,
        [EnumDescription(" 4.0us")]
        time2 = 0x0a,
        [EnumDescription("10.0us")]
        time3 = 0x0b,
        [EnumDescription("14.0us")]
        time4 = 0x0c,
        [EnumDescription("20.0us")]
        time5 = 0x0d,
        [EnumDescription("28.0us")]
        time6 = 0x0e,
        [EnumDescription("40.0us")]
        time7 = 0x0f
    }
}
