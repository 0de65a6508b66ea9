/*
 * Frame bytes with the Multiple flag, which CommandBuilder sets only in GetMultRegisterRead.
 */
namespace BriraVo.LV8907.StandardProtocol.Data
{
    public class CommandFrame
    {
        public byte[] Bytes { get; set; }
        public bool Multiple { get; set; }
    }
}
