/*
 * A plain holder for six byte values, each limited to 0 to 255, with no checks or other logic.
 */
namespace BriraVo.Platforms.LV8907.Data
{
    public class LoopGainData
    {
        public byte GainPX { get; set; }
        public byte GainPG { get; set; }
        public byte GainIX { get; set; }
        public byte GainIG { get; set; }
        public byte GainTX { get; set; }
        public byte GainTG { get; set; }
    }
    
}
