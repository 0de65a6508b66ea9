/*
 * Latch status, where 0x00 is normal and 0x01 is a latched shutdown condition.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("LATCH: Latch status")]
    public enum LATCH
    {
        [EnumDescription("Normal")]
        Normal = 0x00,
        [EnumDescription("Latched shutdown condition")]
        Latched = 0x01
    }
}
