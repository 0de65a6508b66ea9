/*
 * Eight codes that set how the PWM input duty cycle drives motor operation.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FLSEL: PWM input duty cycle motor operation")]
    public enum FLSEL
    {
        /// <summary>
        /// Both 0x00 and 0x07 turn the motor off; 0x01 to 0x04 step the duty by 25% each, and 0x05
        /// and 0x06 pick TAG_L and TAG_H.
        /// </summary>
        [EnumDescription("Motor OFF 0h")]
        off0 = 0x00,
        [EnumDescription("25%")]
        DutyCycle25 = 0x01,
        [EnumDescription("50%")]
        DutyCycle50 = 0x02,
        [EnumDescription("75%")]
        DutyCycle75 = 0x03,
        [EnumDescription("100%")]
        DutyCycle100 = 0x04,
        [EnumDescription("TAG_L")]
        tagl5 = 0x05,
        [EnumDescription("TAG_H")]
        tagh6 = 0x06,
        [EnumDescription("Motor OFF 7h")]
        off7 = 0x07
    };
}
