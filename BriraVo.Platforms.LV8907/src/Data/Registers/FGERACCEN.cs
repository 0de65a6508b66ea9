/*
 * Two-state switch for acceleration FG error detection: 0x00 reports the error and 0x01 masks it.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FGERACCEN: enable acceleration FG error detection")]
    public enum FGERACCEN
    {
        [EnumDescription("Report error")]
        FGERACCEN0 = 0x00,
        [EnumDescription("Mask error")]
        FGERACCEN1 = 0x01
    };
}
