using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; LASET_LConverter shows it in degrees.
    /// </summary>
    [EnumDescription("LASET_L: Lead angle at low speed")]
    public enum LASET_L {
    }
}
