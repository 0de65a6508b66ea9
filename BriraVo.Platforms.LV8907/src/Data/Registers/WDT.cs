using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; WDTConverter shows it in seconds.
    /// </summary>
    [EnumDescription("WDT: Watchdog time")]
    public enum WDT {
    }
}
