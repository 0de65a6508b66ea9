/*
 * Writes a group of named register fields in one pass. Each requested field is located in the
 * subplatform's register configuration and checked against its bit width. The fields are then
 * grouped by address, and each affected byte is seeded from the current state and updated field by
 * field. Only bytes that differ from the state snapshot are written, and a final write of 1 to
 * address 0x13 follows in every case.
 */
using BriraVo.Common.Exceptions;
using BriraVo.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Data.Rows;
using BriraVo.LV8907.StandardProtocol.Helpers;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class SetRegistersGroupValuesWithRECALCCommandHandler : PlatformCommandHandlerBase<SetRegistersGroupValuesWithRECALCCommand>
    {
        private readonly IPlatformStateManager _platformStateManager;
        private readonly IPlatformConfiguration _platformConfiguration;

        public SetRegistersGroupValuesWithRECALCCommandHandler(
            IPlatformStateManager platformStateManager,
            IPlatformConfiguration platformConfiguration)
        {
            _platformStateManager = platformStateManager;
            _platformConfiguration = platformConfiguration;
        }

        protected override void Handle(SetRegistersGroupValuesWithRECALCCommand command)
        {
            var registerRows = _platformStateManager.GetCurentState().Registers.RegisterRows.ToList();
            var registers = _platformConfiguration.Subplatform.Registers.ToList();

            var addressedNamedRanges = new List<AddressedNamedRange>();
            // The registers are searched in configuration order and the first register containing
            // a range with that type name wins. A name that no register contains aborts the whole
            // command before anything is written.
            foreach (var registerName in command.Registers)
            {
                AddressedNamedRange addressedNamedRange = null;
                foreach (var register in registers)
                {
                    addressedNamedRange = GetAddressedNamedRange(register, registerName);
                    if (addressedNamedRange != null)
                    {
                        ValidateBitByteRegisterLength(addressedNamedRange);

                        break;
                    }
                }

                if (addressedNamedRange == null)
                {
                    throw new InvalidRegisterConfigurationException($"Invalid register configuration. Cannot find register: {registerName.Type.Name}");
                }

                addressedNamedRanges.Add(addressedNamedRange);
            }

            // Grouping by address gives one RegisterItem per register byte, so two fields in the
            // same register are merged into a single write.
            var itemsToUpdate = addressedNamedRanges
                .GroupBy(e => e.Address)
                .Select(e => new RegisterItem { Address = e.First().Address }).ToList();

            // Seeding from the current state has to happen before the update step, so that bits
            // outside the requested ranges keep their present values instead of being cleared.
            SetDataFromCurrentState(itemsToUpdate, registerRows);

            UpdateRegistersWithNewData(addressedNamedRanges, itemsToUpdate);

            // The comparison uses the snapshot taken at the start, and unchanged bytes are
            // skipped. First throws if an address is missing from the state rows.
            foreach (var registerItem in itemsToUpdate.Where(registerItem => registerRows.First(e => e.Address == registerItem.Address).Data != registerItem.Data).ToList())
            {
                _platformStateManager.RegisterWrite(registerItem.Address, registerItem.Data);
            }

            // This write is unconditional: it is sent even when no register byte changed.
            _platformStateManager.RegisterWrite(0x13, 1);
        }

        /// <summary>
        /// The largest value that fits is computed as 1+2+4+... over the range's bit count, which
        /// equals 2^n-1. For example, StartIndex 4 and EndIndex 6 give 3 bits and a limit of 7, so
        /// a value of 8 throws.
        /// </summary>
        private static void ValidateBitByteRegisterLength(AddressedNamedRange addressedNamedRange)
        {
            var availableLength = addressedNamedRange.Range.EndIndex - addressedNamedRange.Range.StartIndex + 1;

            var maxPossibleValue = 0;

            for (var i = 0; i < availableLength; i++)
            {
                maxPossibleValue += (int)Math.Pow(2, i);
            }

            if (maxPossibleValue < addressedNamedRange.Range.Value)
            {
                throw new InvalidRegisterConfigurationException($"Invalid register configuration. Bit/byte register '{addressedNamedRange.Range.Name}' has wrong length.");
            }
        }

        /// <summary>
        /// Returns null when this register has no range with that type name. On a match, the
        /// requested value is stored on the range object taken from the configuration, and that
        /// range is paired with the register's address.
        /// </summary>
        private static AddressedNamedRange GetAddressedNamedRange(IRegister register, TypedRegister name)
        {
            var namedRange = register.Ranges.FirstOrDefault(e => e.Name == name.Type.Name);

            if (namedRange == null)
            {
                return null;
            }

            namedRange.Value = name.Value;

            return new AddressedNamedRange
            {
                Address = register.Address,
                Range = namedRange
            };
        }

        /// <summary>
        /// Several ranges can share one RegisterItem. Each call passes in the byte produced by the
        /// previous update, so the edits accumulate.
        /// </summary>
        private static void UpdateRegistersWithNewData(
            IEnumerable<AddressedNamedRange> addressedNamedRanges,
            List<RegisterItem> itemsToUpdate)
        {
            foreach (var addressedNamedRange in addressedNamedRanges)
            {
                var registerItem = itemsToUpdate.First(e => e.Address == addressedNamedRange.Address);
                registerItem.Data = RegistersHelper.GetUpdatedByteRange(addressedNamedRange.Range, addressedNamedRange.Range.Value, registerItem.Data);
            }
        }

        /// <summary>
        /// Each item gets the data byte of the state row with the same address; First throws if no
        /// row matches.
        /// </summary>
        private static void SetDataFromCurrentState(IEnumerable<RegisterItem> itemsToUpdate, List<RegisterRow> registerRows)
        {
            foreach (var registerItem in itemsToUpdate)
            {
                registerItem.Data = registerRows.First(e => e.Address == registerItem.Address).Data;
            }
        }
    }
}
