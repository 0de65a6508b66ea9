/*
 * Mask setting for FET short protection errors and warnings, disabled at 0x00 and enabled at 0x01.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FSPEN: Error and warning mask FET short protection")]
    public enum FSPEN
    {
        [EnumDescription("Disable")]
        MaskDisable = 0x00,
        [EnumDescription("Enable")]
        MaskEnable = 0x01
    };
}
