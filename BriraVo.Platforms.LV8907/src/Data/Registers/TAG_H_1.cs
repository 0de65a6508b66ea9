using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; the high byte of TAG_H.
    /// </summary>
    [EnumDescription("TAG_H_1: Target speed at high input duty, high byte")]
    public enum TAG_H_1 {
    }
}
