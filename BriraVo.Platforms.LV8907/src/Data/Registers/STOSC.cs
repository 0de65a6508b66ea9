using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    /// <summary>
    /// A numeric field with no named values; STOSCConverter shows it in milliseconds.
    /// </summary>
    [EnumDescription("STOSC: Start-up commutation period")]
    public enum STOSC {
    }
}
