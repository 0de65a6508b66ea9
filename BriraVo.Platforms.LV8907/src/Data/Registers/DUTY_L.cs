using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; DutyLConverter shows it in percent.
    /// </summary>
    [EnumDescription("DUTY_L: Output duty cycle at the low end of the speed curve")]
    public enum DUTY_L {
    }
}
