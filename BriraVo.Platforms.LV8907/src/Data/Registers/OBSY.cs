/*
 * Names the two states of the OTP busy flag: 0 is normal, 1 means OTP read or write access is in
 * progress.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("OBSY: OTP during operation")]
    public enum OBSY {
        [EnumDescription("Normal")]
        Normal = 0,
        [EnumDescription("OTP busy with read/write access")]
        Busy = 1,
    }
}
