/*
 * Writes several named register ranges in one pass. Each typed register in the command is matched
 * to a configured range, and the command value is stored on that range and checked against the
 * range width. Ranges are then grouped by register address. Each group's byte starts from the
 * cached state and is updated with every range in the group. Each distinct address gets one write,
 * so ranges that share a byte are merged rather than overwriting each other.
 */
namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    #region <<Using>>

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Exceptions;
    using Common.Helpers;
    using Common.Interfaces;
    using Communication;
    using Platforms.LV8907.Commands;
    using Platforms.LV8907.Data;
    using BriraVo.LV8907.StandardProtocol.Helpers;

    #endregion

    internal class SetPIValuesCommandHandler : PlatformCommandHandlerBase<SetPIValuesCommand>
    {
        private readonly IPlatformStateManager _platformStateManager;
        private readonly IPlatformConfiguration _platformConfiguration;
        
        public SetPIValuesCommandHandler(IPlatformStateManager platformStateManager, IPlatformConfiguration platformConfiguration)
        {
            _platformStateManager = platformStateManager;
            _platformConfiguration = platformConfiguration;
        }
        
        protected override void Handle(SetPIValuesCommand command)
        {
            // The cached rows are copied once, before any write, so every merge starts from the
            // same snapshot.
            var currentRegisters = _platformStateManager.GetCurentState().Registers.RegisterRows.ToList();

            var platformRegisters = _platformConfiguration.Subplatform.Registers.ToList();

            var addressedNamedRanges = new List<AddressedNamedRange>();

            foreach (var name in command.Registers)
            {
                AddressedNamedRange addressedNamedRange = null;

                // Registers are searched in configuration order. The first register with a range
                // of this name is used, and the rest are skipped.
                foreach (var register in platformRegisters)
                {
                    addressedNamedRange = GetAddressedNamedRange(register, name);

                    if (addressedNamedRange != null)
                    {
                        ValidateBitByteRegisterLength(addressedNamedRange);
                        break;
                    }
                }

                if (addressedNamedRange == null)
                {
                    // A single unknown name aborts the whole command before any register is
                    // written.
                    throw new InvalidRegisterConfigurationException($"Invalid register configuration. Cannot find register: {name.Type.Name}");
                }

                addressedNamedRanges.Add(addressedNamedRange);
            }

            // Two ranges at address 0x10 and one at 0x11 become two items, so the device gets two
            // writes. Items follow the order in which each address first appears.
            var itemsToUpdate = addressedNamedRanges.GroupBy(e => e.Address).Select(e => new RegisterItem { Address = e.First().Address }).ToList();

            // Seeding from the current state keeps the bits outside the updated ranges. First
            // throws if the cached state has no row for an address.
            SetDataFromCurrentState(itemsToUpdate, currentRegisters);

            UpdateRegistersWithNewData(addressedNamedRanges, itemsToUpdate);
            
            foreach (var item in itemsToUpdate)
            {
                _platformStateManager.RegisterWrite(item.Address, item.Data);
            }
        }
        
        private static void ValidateBitByteRegisterLength(AddressedNamedRange addressedNamedRange)
        {
            // The maximum is 2^width − 1, computed by the loop. A 1-bit range allows 0–1, and a
            // 4-bit range allows 0–15. Exceeding it throws.
            var bitsCount = addressedNamedRange.Range.EndIndex - addressedNamedRange.Range.StartIndex + 1;

            var maxValue = 0;
            for (var i = 0; i < bitsCount; i++)
            {
                maxValue =  maxValue + (int) Math.Pow(2, i);
            }

            if (maxValue < addressedNamedRange.Range.Value)
            {
                throw new InvalidRegisterConfigurationException($"Invalid register configuration. Bit/byte register '{addressedNamedRange.Range.Name}' has wrong length.");
            }
        }

        private static AddressedNamedRange GetAddressedNamedRange(IRegister register, TypedRegister name)
        {
            var range = register.Ranges.FirstOrDefault(e => e.Name == name.Type.Name);

            if (range == null)
            {
                return null;
            }

            // The command value is stored on the range object that the configuration returned.
            // Validation and merging later read it back through Range.Value.
            range.Value = name.Value;
            
            return new AddressedNamedRange
            {
                Address = register.Address,
                Range = range
            };
        }

        private static void UpdateRegistersWithNewData(IEnumerable<AddressedNamedRange> addressedNamedRanges, List<RegisterItem> itemsToUpdate)
        {
            foreach (var addressedNamedRange in addressedNamedRanges)
            {
                // This always finds an item, because itemsToUpdate was built from the same
                // addresses.
                var registerItem = itemsToUpdate.First(e => e.Address == addressedNamedRange.Address);

                // Each result becomes the base for the next range at the same address, so all
                // ranges of one byte accumulate.
                registerItem.Data = RegistersHelper.GetUpdatedByteRange(addressedNamedRange.Range, addressedNamedRange.Range.Value, registerItem.Data);
            }
        }

        private static void SetDataFromCurrentState(IEnumerable<RegisterItem> itemsToUpdate, List<Data.Rows.RegisterRow> registerRows)
        {
            foreach (var registerItem in itemsToUpdate)
            {
                registerItem.Data = registerRows.First(e => e.Address == registerItem.Address).Data;
            }
        }
    }
}
