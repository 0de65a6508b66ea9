/*
 * Wraps one unsigned 32-bit value, TagL, with no logic.
 */
namespace BriraVo.Platforms.LV8907.Data
{
    public class TAG_LData
    {
        public uint TagL { get; set; }
    }
    
}
