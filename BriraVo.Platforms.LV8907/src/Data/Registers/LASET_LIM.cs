using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; LASET_LIMConverter shows it in degrees.
    /// </summary>
    [EnumDescription("LASET_LIM: Lead angle limit")]
    public enum LASET_LIM {
    }
}
