/*
 * Maps 0 to 3 to over-current masking times that double per step from 0.5 us, so mask3 = 0.5 × 2³
 * = 4.0 us.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("OCP_MASK: Masking time for over current detection")]
    public enum OCP_MASK {
        [EnumDescription("0.5us")]
        mask0 = 0,
        [EnumDescription("1.0us")]
        mask1 = 1,
        [EnumDescription("2.0us")]
        mask2 = 2,
        [EnumDescription("4.0us")]
        mask3 = 3,
    }
}
