/*
 * Cap on output PWM duty during startup: the input PWM duty at 0x00 or the PDTSEL setting at 0x01.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("INITAGMD: Max output PWM duty during startup")]
    public enum INITAGMD
    {
        [EnumDescription("Input PWM duty")]
        pwm_d = 0x00,
        [EnumDescription("PDTSEL setting")]
        pdtsel_setting = 0x01
    }
}
