/*
 * Motor rotation direction, with 0x00 for forward and 0x01 for reverse.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FRMD: Motor rotation direction")]
    public enum FRMD
    {
        [EnumDescription("Forward")]
        Forward = 0x00,
        [EnumDescription("Reverse")]
        Reverse = 0x01
    }
}
