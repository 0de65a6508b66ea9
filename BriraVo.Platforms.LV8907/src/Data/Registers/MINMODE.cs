/*
 * Output speed or duty cycle under a low duty input: 0x00 keeps TAG_L, and 0x01 to 0x03 stop at
 * 1/4, 1/2 or all of DUTY_L.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("MINMODE: Output speed/duty cycle under low duty cycle input")]
    public enum MINMODE
    {
        [EnumDescription("keep TAG_L")]
        keep = 0x00,
        [EnumDescription("stop at 1/4 of DUTY_L")]
        crowbarq = 0x01,
        [EnumDescription("stop at 1/2 of DUTY_L")]
        crowbarh = 0x02,
        [EnumDescription("stop at DUTY_L")]
        crowbar = 0x03
    }
}
