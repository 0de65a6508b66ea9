using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; the high byte of TAG_L.
    /// </summary>
    [EnumDescription("TAG_L_1: Target speed at low input duty, high byte")]
    public enum TAG_L_1 {
    }
}
