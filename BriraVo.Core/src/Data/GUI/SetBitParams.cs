/*
 * Groups the register address, range name and bit item used when setting a bit.
 */
namespace BriraVo.Core.Data.GUI
{
    public class SetBitParams
    {
        public uint RegisterAddress { get; set; }

        public string NamedRange { get; set; }

        public BitItem BitItem { get; set; }
    }
}
