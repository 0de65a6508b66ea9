/*
 * Four FG waiting periods for lock protection, from 0.40s at 0x00 up to 0.95s at 0x03, in uneven
 * steps.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("LOCK_DET: Waiting period for FG in Lock protection")]
    public enum LOCK_DET
    {
        [EnumDescription("0.40s")]
        lockdet0 = 0x00,
        [EnumDescription("0.70s")]
        lockdet1 = 0x01,
        [EnumDescription("0.85s")]
        lockdet2 = 0x02,
        [EnumDescription("0.95s")]
        lockdet3 = 0x03
    }
}
