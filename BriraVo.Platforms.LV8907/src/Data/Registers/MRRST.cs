/*
 * Reset choice between the watchdog timer at 0x00 and the error latch at 0xff, not 0x01.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("MRRST: Reset the watch dog timer or the error latch")]
    public enum MRRST
    {
        [EnumDescription("Reset Watch dog Timer")]
        Watchdog = 0x00,
        [EnumDescription("Reset Error Latch")]
        Latch = 0xff
    };
}
