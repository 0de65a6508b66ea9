/*
 * LIN slope mode, either normal at 0x00 or increased by one third at 0x01.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("LINSLP: LIN slope mode setup")]
    public enum LINSLP
    {
        [EnumDescription("Normal")] Normal = 0x00,
        [EnumDescription("Increased by 1/3")] Increased = 0x01
    }
}
