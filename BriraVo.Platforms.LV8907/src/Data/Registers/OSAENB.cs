/*
 * Controls write access to the OTP registers: 0 permits writes and 1 denies them.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("OSAENB: OTP registers write access")]
    public enum OSAENB {
        [EnumDescription("Permitted")]
        Permitted = 0,
        [EnumDescription("Denied")]
        Denied = 1,
    }
}
