using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// Maps 0 to 3 to the input PWM duty averaging filter; 0 passes through and n from 1 to 3
    /// averages 2^(n+1) cycles, so av16 stores 3.
    /// </summary>
    [EnumDescription("PWMAV: Input PWM duty cycle averaging filter")]
    public enum PWMAV {
        [EnumDescription("direct pass-through")]
        av0 = 0,
        [EnumDescription("4 cycles average")]
        av4 = 1,
        [EnumDescription("8 cycles average")]
        av8 = 2,
        [EnumDescription("16 cycles average")]
        av16 = 3,
    }
}
