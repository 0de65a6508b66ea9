using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; with PWMDTIN0 it forms the 10-bit duty input.
    /// </summary>
    [EnumDescription("PWMDTIN1: PWM input duty, bits 9:8")]
    public enum PWMDTIN1 {
    }
}
