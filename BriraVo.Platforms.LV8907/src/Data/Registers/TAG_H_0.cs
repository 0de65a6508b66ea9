using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; the low byte of TAG_H.
    /// </summary>
    [EnumDescription("TAG_H_0: Target speed at high input duty, low byte")]
    public enum TAG_H_0 {
    }
}
