/*
 * On/off switch for the six-window stable mode, with Off at 0x00 and On at 0x01.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FGSTBLMD: 6 windos stable mode")]
    public enum FGSTBLMD
    {
        [EnumDescription("Disable")]
        Off = 0x00,
        [EnumDescription("Enable")]
        On = 0x01
    };
}
