/*
 * Holds three byte values, 0 to 255, with no behavior.
 */
namespace BriraVo.Platforms.LV8907.Data
{
    public class OTPStatusData
    {
        public byte errorcode { get; set; }
        public byte crc { get; set; }
        public byte seed { get; set; }
    }
    
}
