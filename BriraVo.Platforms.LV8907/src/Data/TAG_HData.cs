/*
 * Wraps one unsigned 32-bit value, TagH, with no logic.
 */
namespace BriraVo.Platforms.LV8907.Data
{
    public class TAG_HData
    {
        public uint TagH { get; set; }
    }
    
}
