/*
 * Pairs a register address with one named range of that register.
 */
namespace BriraVo.LV8907.StandardProtocol.Communication
{
    using Common.Interfaces;
    
    public class AddressedNamedRange
    {
        public uint Address { get; set; }

        public INamedRange Range { get; set; }
    }
}
