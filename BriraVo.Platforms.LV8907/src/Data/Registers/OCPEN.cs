/*
 * Two-value switch for the over-current protection entry of the error and warning mask, where 0
 * disables it and 1 enables it.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("OCPEN: Error and warning mask Over-current protection")]
    public enum OCPEN {
        [EnumDescription("Disable")]
        MaskDisable = 0,
        [EnumDescription("Enable")]
        MaskEnable = 1,
    }
}
