using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; DutyHConverter shows it in percent.
    /// </summary>
    [EnumDescription("DUTY_H: Output duty cycle at the high end of the speed curve")]
    public enum DUTY_H {
    }
}
