/*
 * Translates between named bit ranges of configured registers and raw register data. A write
 * becomes a three-byte frame: the address low byte, the address high byte, and the register byte
 * with one range replaced. That byte is built on the current state held by the state manager.
 * Reads go the other way: each row's data is split into its configured ranges, and each range's
 * bits are moved down to start at bit 0. The register layout is looked up in the subplatform
 * configuration on every call, so results follow the configuration as it is at that moment.
 */
using BriraVo.Common.Helpers;
using BriraVo.Common.Interfaces;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Data.Rows;
using BriraVo.LV8907.StandardProtocol.Helpers;
using BriraVo.Platforms.LV8907.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BriraVo.LV8907.StandardProtocol.Infrastructure
{
    internal class CommandTranslator : ICommandTranslator
    {
        /// <summary>
        /// Supplies the configured registers, each with named ranges bounded by StartIndex and
        /// EndIndex.
        /// </summary>
        private readonly IPlatformConfiguration _platformConfiguration;
        /// <summary>
        /// Only the write path reads this, to get the register's current byte.
        /// </summary>
        private readonly IPlatformStateManager _platformStateManager;

        public CommandTranslator(IPlatformConfiguration platformConfiguration, IPlatformStateManager platformStateManager)
        {
            _platformConfiguration = platformConfiguration;
            _platformStateManager = platformStateManager;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException unless some register at the address declares the
        /// named range.
        /// </summary>
        public byte[] TranslateRegisterWrite(uint registerAddress, string namedRange, byte value)
        {
            // Several registers can share one address, so the search only accepts one that
            // declares the range, and the first such register wins.
            var register = _platformConfiguration.Subplatform.Registers.Where(e => e.Address == registerAddress)
                .FirstOrDefault(c => c.Ranges.Any(x => x.Name == namedRange));

            if (register == null)
                throw new ArgumentOutOfRangeException($"The register range with name {namedRange} doesn't exist");

            var namedRegister = register.Ranges.FirstOrDefault(c => c.Name == namedRange);

            // If the state has no row for the address, the base byte is 0x0, so the bits outside
            // the range are sent as zero.
            var state = _platformStateManager.GetCurentState();
            var stateRegister = state.Registers.RegisterRows.FirstOrDefault(c => c.Address == register.Address);

            // Only the low 16 bits of the address reach the frame. For example, 0x1234 gives 0x34
            // then 0x12.
            var addressLoByte = (byte)(registerAddress & 0xFF);
            var addressHiByte = (byte)((registerAddress >> 8) & 0xFF);

            return new[] { addressLoByte, addressHiByte, RegistersHelper.GetUpdatedByteRange(namedRegister, value, stateRegister?.Data ?? 0x0) };
        }

        /// <summary>
        /// Has the same body as TranslateAllRegisters, so the rows passed in decide what counts as
        /// changed.
        /// </summary>
        public IEnumerable<BitByteRegister> TranslateChangedRegisterRead(IList<RegisterRow> registers)
        {

            var readValues = new List<BitByteRegister>();

            foreach (var row in registers)
            {
                // Rows whose address is not configured are skipped here, while
                // GetBitByteRegisterFromRegisters throws for them. The ranges of every register
                // configured at the address are read.
                var register = _platformConfiguration.Subplatform.Registers.FirstOrDefault(c => c.Address == row.Address);
                if (register == null)
                    continue;
                // Ranges from every register at the address are merged, so one row can yield
                // ranges declared in different registers.
                var ranges = _platformConfiguration.Subplatform.Registers.Where(c => c.Address == row.Address).SelectMany(c => c.Ranges).ToList();

                // BitArray index 0 is the least significant bit of the data.
                var state = new BitArray(new[] { row.Data });

                for (var i = 0; i < state.Length; i++)
                {
                    var valueArray = new BitArray(new byte[1]);
                    // The first range in list order that covers bit i is taken. Bits that no range
                    // covers produce no entry.
                    var range = ranges.FirstOrDefault(c => c.StartIndex <= i && c.EndIndex >= i);
                    var arrayIndex = 0;
                    if (range != null)
                    {
                        // For a range 2..4, bits 2, 3 and 4 are copied to positions 0, 1 and 2 of
                        // valueArray. This leaves i at 4, so the outer loop resumes at bit 5 and
                        // each range is read once per row.
                        i = range.StartIndex;
                        for (var j = range.StartIndex; j <= range.EndIndex; j++)
                        {
                            valueArray[arrayIndex++] = state[j];
                            if (j != range.EndIndex)
                                i++;
                        }
                        readValues.Add(new BitByteRegister
                        {
                            RegisterAddress = register.Address,
                            NamedRangeName = range.Name,
                            Value = valueArray.BitArrayToByte()
                        });
                    }
                }
            }
            // Entries come in row order, then by bit position. Duplicate rows give duplicate
            // entries, and an empty list gives an empty result.
            return readValues;
        }


        /// <summary>
        /// Walks each configured range exactly as TranslateChangedRegisterRead does.
        /// </summary>
        public IEnumerable<BitByteRegister> TranslateAllRegisters(IList<RegisterRow> registers)
        {

            var readValues = new List<BitByteRegister>();

            foreach (var row in registers)
            {
                var register = _platformConfiguration.Subplatform.Registers.FirstOrDefault(c => c.Address == row.Address);
                if (register == null)
                    continue;
                var ranges = _platformConfiguration.Subplatform.Registers.Where(c => c.Address == row.Address).SelectMany(c => c.Ranges).ToList();

                var state = new BitArray(new[] { row.Data });

                for (var i = 0; i < state.Length; i++)
                {
                    var valueArray = new BitArray(new byte[1]);
                    var range = ranges.FirstOrDefault(c => c.StartIndex <= i && c.EndIndex >= i);
                    var arrayIndex = 0;
                    if (range != null)
                    {
                        i = range.StartIndex;
                        for (var j = range.StartIndex; j <= range.EndIndex; j++)
                        {
                            valueArray[arrayIndex++] = state[j];
                            if (j != range.EndIndex)
                                i++;
                        }
                        readValues.Add(new BitByteRegister
                        {
                            RegisterAddress = register.Address,
                            NamedRangeName = range.Name,
                            Value = valueArray.BitArrayToByte()
                        });
                    }
                }
            }
            return readValues;
        }

        /// <summary>
        /// Returns the named range from the first row, in list order, that yields it. Returns null
        /// if no row does. Throws for any row whose address is not configured, even if an earlier
        /// row would have matched.
        /// </summary>
        public BitByteRegister GetBitByteRegisterFromRegisters(IList<RegisterRow> registers, string namedRange)
        {

            foreach (var row in registers)
            {
                // Of the registers configured at the address, the one that declares the named
                // range is read, as the write path picks it.
                var register = _platformConfiguration.Subplatform.Registers.Where(c => c.Address == row.Address)
                    .OrderByDescending(c => c.Ranges.Any(x => x.Name == namedRange)).FirstOrDefault();
                if (register == null)
                    throw new ArgumentOutOfRangeException($"The register range with address {row.Address} doesn't exists");

                var state = new BitArray(new[] { row.Data });

                for (var i = 0; i < state.Length; i++)
                {
                    var valueArray = new BitArray(new byte[1]);
                    var range = register.Ranges.FirstOrDefault(c => c.StartIndex <= i && c.EndIndex >= i);
                    var arrayIndex = 0;

                    // A range with another name is not jumped over, so each of its bits is checked
                    // again on the next passes.
                    if (range == null || range.Name != namedRange)
                        continue;

                    // As in the read methods, i ends on the range's last bit. The return that
                    // follows stops the search at the first hit.
                    i = range.StartIndex;
                    for (var j = range.StartIndex; j <= range.EndIndex; j++)
                    {
                        valueArray[arrayIndex++] = state[j];
                        if (j != range.EndIndex)
                            i++;
                    }

                    return new BitByteRegister
                    {
                        RegisterAddress = register.Address,
                        NamedRangeName = range.Name,
                        Value = valueArray.BitArrayToByte()
                    };
                }
            }
            // Also reached when the list is empty.
            return null;
        }
    }
}
