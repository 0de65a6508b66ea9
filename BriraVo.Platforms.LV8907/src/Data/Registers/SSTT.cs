using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; SSTTConverter shows it in seconds.
    /// </summary>
    [EnumDescription("SSTT: Soft start time")]
    public enum SSTT {
    }
}
