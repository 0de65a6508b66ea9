/*
 * Picks the normal read mode (0) or the margin read mode (1).
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("ORBEN: Selects the margin read mode")]
    public enum ORBEN {
        [EnumDescription("Normal")]
        Normal = 0,
        [EnumDescription("Margin")]
        Margin = 1,
    }
}
