using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values, 15 bits over two registers.
    /// </summary>
    [EnumDescription("TAG_H: Target speed at high input duty")]
    public enum TAG_H {
    }
}
