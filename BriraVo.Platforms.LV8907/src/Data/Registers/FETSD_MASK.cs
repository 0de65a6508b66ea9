/*
 * Four masking-time choices for FET short detection, where each code doubles the time: 0x00 gives
 * 0.5us and 0x03 gives 4.0us.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FETSD_MASK: Masking time for FET short detection")]
    public enum FETSD_MASK
    {
        [EnumDescription("0.5us")]
        mask0 = 0x00,
        [EnumDescription("1.0us")]
        mask1 = 0x01,
        [EnumDescription("2.0us")]
        mask2 = 0x02,
        [EnumDescription("4.0us")]
        mask3 = 0x03
    };
}
