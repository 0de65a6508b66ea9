/*
 * Wraps one unsigned 32-bit value, wdtsel, without any checks.
 */
namespace BriraVo.Platforms.LV8907.Data
{
    public class WDTSELData
    {
        public uint wdtsel { get; set; }
    }
    
}
