/*
 * Recovery mode after a FET short: 0x00 recovers automatically, while 0x01 latches the IC off.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FSPLT: FET short recovery mode")]
    public enum FSPLT
    {
        [EnumDescription("Auto recover after a FET short")]
        Auto = 0x00,
        [EnumDescription("Latch the IC off after a FET short")]
        Latch = 0x01
    };
}
