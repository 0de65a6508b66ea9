using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; LASET_HConverter shows it in degrees.
    /// </summary>
    [EnumDescription("LASET_H: Lead angle at high speed")]
    public enum LASET_H {
    }
}
