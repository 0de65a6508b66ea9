/*
 * Enable switch for deceleration FG error detection, with 0x00 disabling it and 0x01 enabling it.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FGERDECEN: enable deceleration FG error detection")]
    public enum FGERDECEN
    {
        [EnumDescription("Disable")]
        FGERDECEN0 = 0x00,
        [EnumDescription("Enable")]
        FGERDECEN1 = 0x01
    };
}
