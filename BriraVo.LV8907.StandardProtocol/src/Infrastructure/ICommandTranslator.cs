using System.Collections.Generic;
using System.Linq;
using BriraVo.LV8907.StandardProtocol.Data.Rows;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.LV8907.StandardProtocol.Infrastructure
{
    /// <summary>
    /// The <see cref="ICommandTranslator"/> interface is the contract for translating standard protocol commands into
    /// the byte arrays that can be sent to the Visualizer.
    /// </summary>
    internal interface ICommandTranslator
    {
        /// <summary>
        /// This method translates the arguements into a byte array translates "Register Write" command that
        /// is defined in the communication protocol.
        /// </summary>
        /// <param name="registerAddress">Register Address to be written. If zero, it is ignored.</param>
        /// <param name="namedRange">Nammed Range of register to be written. If empty, it is ignored.</param>
        /// <param name="value">Register value to be written</param>
        /// <returns>Byte array that contains escaped, CRC'ed "Register Write" command</returns>
        byte[] TranslateRegisterWrite(uint registerAddress, string namedRange, byte value);

        /// <summary>
        /// This method translates an enumerable of <see cref="RegisterRow"/> where <see cref="RegisterRow.Changed"/>
        /// is true and <see cref="RegisterRow.InUse"/> is <see langword="true"/> into an enumberable of
        /// <see cref="BitByteRegister"/>. 
        /// </summary>
        /// <param name="registers">Enumerable from a <see cref="RegisterViewModel"/></param>
        /// <returns>Enumerable that contains <see cref="BitByteRegister"/> with changed registers.</returns>
        IEnumerable<BitByteRegister> TranslateChangedRegisterRead(IList<RegisterRow> registers);

        /// <summary>
        /// Converts all of the Register Rows into a register per bit structure (<see cref="BitByteRegister"/>).
        /// </summary>
        /// <param name="registers">Enumerabe Register Rows to convert.</param>
        /// <returns>Register Rows converted into BitByteRegisters</returns>
        IEnumerable<BitByteRegister> TranslateAllRegisters(IList<RegisterRow> registers);

        /// <summary>
        /// Helper method to find a <see cref="BitByteRegister"/> from a <see cref="RegisterRow"/> by Named
        /// Range.
        /// </summary>
        /// <param name="registers">EnumerableRegisters</param>
        /// <param name="namedRange">Named Range</param>
        /// <returns><seealso cref="BitByteRegister"/></returns>
        BitByteRegister GetBitByteRegisterFromRegisters(IList<RegisterRow> registers, string namedRange);
    }
}
