using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; with PWMDTIN1 it forms the 10-bit duty input.
    /// </summary>
    [EnumDescription("PWMDTIN0: PWM input duty, bits 7:0")]
    public enum PWMDTIN0 {
    }
}
