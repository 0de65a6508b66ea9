using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values, kept as a raw byte.
    /// </summary>
    [EnumDescription("FDTI: Dead time")]
    public enum FDTI {
    }
}
