/*
 * Two-value switch for the over-voltage protection entry of the error and warning mask, where 0
 * disables it and 1 enables it.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("OVPEN: Error and warning mask Over-voltage protection")]
    public enum OVPEN {
        [EnumDescription("Disable")]
        MaskDisable = 0,
        [EnumDescription("Enable")]
        MaskEnable = 1,
    }
}
