using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; the low byte of TAG_L.
    /// </summary>
    [EnumDescription("TAG_L_0: Target speed at low input duty, low byte")]
    public enum TAG_L_0 {
    }
}
