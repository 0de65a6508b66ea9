/*
 * Over-voltage fault handling: 0x00 keeps the OVP function enabled and 0x01 ignores over-voltage
 * detection.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("IGNR_FAULT_OVP: Ignore over voltage fault")]
    public enum IGNR_FAULT_OVP
    {
        [EnumDescription("enable OVP function")]
        normal = 0x00,
        [EnumDescription("ignore OV detection")]
        ignore = 0x01
    }
}
