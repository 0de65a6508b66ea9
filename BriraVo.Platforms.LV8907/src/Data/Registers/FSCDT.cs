/*
 * Four FET short protection detection times, each the code plus one times 3.2us, so 0x02 gives
 * 9.6us.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FSCDT: FET short protection detection time")]
    public enum FSCDT
    {
        [EnumDescription("3.2 [us]")]
        Time36 = 0x00,
        [EnumDescription("6.4 [us]")]
        Time64 = 0x01,
        [EnumDescription("9.6 [us]")]
        Time96 = 0x02,
        [EnumDescription("12.8 [us]")]
        Time128 = 0x03
    };
}
