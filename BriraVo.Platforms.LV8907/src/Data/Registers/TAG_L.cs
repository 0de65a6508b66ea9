using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values, 15 bits over two registers.
    /// </summary>
    [EnumDescription("TAG_L: Target speed at low input duty")]
    public enum TAG_L {
    }
}
