/*
 * Output speed or duty cycle under a high duty input: 0x00 limits it by the TAG_H setting and 0x01
 * allows full duty.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FULL: Output speed/duty cycle over high duty cycle input")]
    public enum FULL
    {
        [EnumDescription("limited by TAG_H setting")]
        limited = 0x00,
        [EnumDescription("full duty")]
        full = 0x01
    }
}
