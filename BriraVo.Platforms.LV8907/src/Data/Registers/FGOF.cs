/*
 * Four FG output settings that tie output transitions to measured motor speed: two count BEMF
 * detections and two count electrical periods.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FGOF: FG output setting (measured motor speed)")]
    public enum FGOF
    {
        [EnumDescription("One transistion / BEMF detection")]
        BEMF = 0x00,
        [EnumDescription("One transistion / 2 BEMF detection")]
        BEMF2 = 0x01,
        [EnumDescription("One pulse per electrical")]
        Electrical1 = 0x02,
        [EnumDescription("Electrical /2")]
        Electrical2 = 0x03
    };
}
