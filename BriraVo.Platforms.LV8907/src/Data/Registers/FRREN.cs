/*
 * Free-run detection setting that picks how the motor starts: by BEMF detection at 0x00 or open
 * loop at 0x01.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FRREN: Free-run detection enable")]
    public enum FRREN
    {
        [EnumDescription("Motor will start with a BEMF detection")]
        BEMFDetection = 0x00,
        [EnumDescription("Motor will start open loop with startup parameters")]
        OpenLoop = 0x01
    };
}
