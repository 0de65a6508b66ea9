/*
 * Write access to the master registers: 0x00 permits it and 0x01 denies it.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("MSAENB: Master registers write access")]
    public enum MSAENB
    {
        [EnumDescription("Permitted")]
        Permitted = 0x00,
        [EnumDescription("Denied")]
        Denied = 0x01
    }
}
