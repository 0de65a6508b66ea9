/*
 * Applies several named register fields at once. Each typed value from the command is matched to a
 * configured register range, checked against the range's bit width and grouped by register
 * address. Each address then starts from its current byte from the state manager, and every field
 * is merged into that byte through RegistersHelper. Only bytes that differ from the current state
 * are written. Lookup and width checks all finish before any write, so an unknown name or a value
 * that is too large throws InvalidRegisterConfigurationException before anything is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraVo.Common.Exceptions;
using BriraVo.Common.Interfaces;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Data.Rows;
using BriraVo.LV8907.StandardProtocol.Helpers;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class SetRegistersGroupValuesCommandHandler : PlatformCommandHandlerBase<SetRegistersGroupValuesCommand>
    {
        private readonly IPlatformStateManager _platformStateManager;
        private readonly IPlatformConfiguration _platformConfiguration;

        public SetRegistersGroupValuesCommandHandler(IPlatformStateManager platformStateManager, IPlatformConfiguration platformConfiguration)
        {
            _platformStateManager = platformStateManager;
            _platformConfiguration = platformConfiguration;
        }

        protected override void Handle(SetRegistersGroupValuesCommand command)
        {
            // This snapshot supplies both the starting bytes and the baseline for the change check
            // at the end.
            var registerRows = _platformStateManager.GetCurentState().Registers.RegisterRows.ToList();

            var registers = _platformConfiguration.Subplatform.Registers.ToList();
            var addressedNamedRanges = new List<AddressedNamedRange>();
            foreach (var register in command.Registers)
            {
                AddressedNamedRange addressedNamedRange = null;
                // The first configured register with a range of that name wins, and later
                // registers are not searched.
                foreach (var platformRegister in registers)
                {
                    addressedNamedRange = GetAddressedNamedRange(platformRegister, register);

                    if (addressedNamedRange != null)
                    {
                        ValidateBitByteRegisterLength(addressedNamedRange);
                        break;
                    }
                }

                if (addressedNamedRange == null)
                {
                    throw new InvalidRegisterConfigurationException($"Invalid register configuration. Cannot find register: {register.Type.Name}");
                }

                addressedNamedRanges.Add(addressedNamedRange);
            }

            // One RegisterItem per distinct address, so several fields in the same register are
            // combined into a single write.
            var itemsToUpdate = addressedNamedRanges.
                GroupBy(e => e.Address).
                Select(e => new RegisterItem { Address = e.First().Address }).ToList();

            SetDataFromCurrentState(itemsToUpdate, registerRows);
            UpdateRegistersWithNewData(addressedNamedRanges, itemsToUpdate);

            // Skips addresses whose merged byte equals the snapshot value, so an unchanged
            // register is never rewritten.
            foreach (var registerItem in itemsToUpdate.Where(registerItem => registerRows.First(e=>e.Address==registerItem.Address).Data!=registerItem.Data).ToList())
            {
                _platformStateManager.RegisterWrite(registerItem.Address, registerItem.Data);
            }
        }

        private static void ValidateBitByteRegisterLength(AddressedNamedRange addressedNamedRange)
        {
            // Start and end indexes are inclusive. For example, StartIndex 2 and EndIndex 4 give 3
            // bits, the loop sums 1 + 2 + 4 = 7, and a value of 8 throws.
            var bitCount = addressedNamedRange.Range.EndIndex - addressedNamedRange.Range.StartIndex + 1;
            var maxPossibleValue = 0;
            for (int i = 0; i < bitCount; i++)
            {
                maxPossibleValue += (int)Math.Pow(2, i);
            }

            if (maxPossibleValue < addressedNamedRange.Range.Value)
            {
                throw new InvalidRegisterConfigurationException($"Invalid register configuration. Bit/byte register '{addressedNamedRange.Range.Name}' has wrong length.");
            }
        }

        private static AddressedNamedRange GetAddressedNamedRange(IRegister register, TypedRegister name)
        {
            var namedRange = register.Ranges.FirstOrDefault(e => e.Name == name.Type.Name);
            if (namedRange == null) return null;

            // Stores the command's value on the range, where both the width check and the merge
            // read it.
            namedRange.Value = name.Value;

            return new AddressedNamedRange { Address = register.Address, Range = namedRange };
        }

        /// <summary>
        /// Applies the ranges in command order, each one building on the byte left by the previous
        /// one at the same address.
        /// </summary>
        private static void UpdateRegistersWithNewData(IEnumerable<AddressedNamedRange> addressedNamedRanges, List<RegisterItem> itemsToUpdate)
        {
            foreach (var addressedNamedRange in addressedNamedRanges)
            {
                var item = itemsToUpdate.First(e => e.Address == addressedNamedRange.Address);
                item.Data = RegistersHelper.GetUpdatedByteRange(addressedNamedRange.Range, addressedNamedRange.Range.Value, item.Data);
            }
        }

        /// <summary>
        /// First throws InvalidOperationException if a configured address has no row in the current
        /// state.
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
