/*
 * Output PWM duty during startup: 0x00 follows the input PWM duty and 0x01 ramps up from 0%.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("INIODUTYMD: Output PWM duty during startup")]
    public enum INIODUTYMD
    {
        [EnumDescription("Input PWM duty")]
        pwm = 0x00,
        [EnumDescription("Ramp up from 0%")]
        ramp = 0x01
    }
}
