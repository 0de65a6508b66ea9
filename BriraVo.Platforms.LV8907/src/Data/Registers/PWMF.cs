/*
 * Selects the input PWM frequency range: 0 for the range named LowFrequency, 1 for the range up to
 * 18.5 kHz.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("PWMF: PWM input frequency selection")]
    public enum PWMF {
        [EnumDescription("5.3kHz to  1  kHz")]
        LowFrequency = 0,
        [EnumDescription("5.3kHz to 18.5kHz")]
        HightFrequency = 1,
    }
}
