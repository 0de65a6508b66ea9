/*
 * Four FET short protection debounce times, each the code plus one times 1.6us; for example, 0x02
 * gives 4.8us.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FSPDTM: FET short protection debounce time setting")]
    public enum FSPDTM
    {
        [EnumDescription("1.6 [us]")]
        Time16 = 0x00,
        [EnumDescription("3.2 [us]")]
        Time32 = 0x01,
        [EnumDescription("4.8 [us]")]
        Time48 = 0x02,
        [EnumDescription("6.4 [us]")]
        Time64 = 0x03
    }
}
