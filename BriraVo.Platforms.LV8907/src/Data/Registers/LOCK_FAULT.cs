/*
 * Locked rotor fault handling: 0x00 keeps lock protection enabled and 0x01 ignores lock detection.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("LOCK_FAULT: Ignore locked rotor fault")]
    public enum LOCK_FAULT
    {
        [EnumDescription("enable lock protection function")]
        normal = 0x00,
        [EnumDescription("ignore lock detection")]
        ignore = 0x01
    }
}
