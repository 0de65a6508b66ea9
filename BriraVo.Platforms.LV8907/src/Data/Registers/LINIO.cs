/*
 * Source of the PWM input: 0x00 takes it from the LIN_PWMIN pin and 0x01 from the PWMIN pin.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("LINIO: External input system selection")]
    public enum LINIO
    {
        [EnumDescription("PWM input taken from pin: LIN_PWMIN (EVK potentiometer)")]
        InputMode = 0x00,
        [EnumDescription("PWM input taken from pin: PWMIN (GUI signal generator)")]
        TakenFromPWMIN = 0x01
    };
}
