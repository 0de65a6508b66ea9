/*
 * Writes one named bit range of a register. The command's type name selects the register that owns
 * a range of that name, and the value must fit the range's width. The translator turns address,
 * range name and value into write bytes. The write is sent and logged only when the new data byte
 * differs from the byte in the cached platform state; otherwise the handler returns quietly.
 */
namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    #region <<Using>>

    using System;
    using System.Linq;
    using Common.Data;
    using Common.Events;
    using Common.Exceptions;
    using Common.Interfaces;
    using Infrastructure;
    using Platforms.LV8907.Commands;
    using Prism.Events;
    using Communication;

    #endregion

    internal class ChangeEnumBasedRegisterValueCommandHandler : PlatformCommandHandlerBase<ChangeEnumBasedRegisterValueCommand>
    {
        private readonly IPlatformStateManager _platformStateManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICommandTranslator _commandTranslator;
        private readonly IPlatformConfiguration _platformConfiguration;

        public ChangeEnumBasedRegisterValueCommandHandler(IPlatformStateManager platformStateManager, IEventAggregator eventAggregator, ICommandTranslator commandTranslator, IPlatformConfiguration platformConfiguration)
        {
            _platformStateManager = platformStateManager;
            _eventAggregator = eventAggregator;
            _commandTranslator = commandTranslator;
            _platformConfiguration = platformConfiguration;
        }

        protected override void Handle(ChangeEnumBasedRegisterValueCommand command)
        {
            var rangeName = command.Type.Name;

            // The first configured register with a range named like the command type wins. If no
            // register has such a range, the handler throws before anything is sent.
            var register = _platformConfiguration.Subplatform.Registers.FirstOrDefault(r => r.Ranges.Any(namedRange => namedRange.Name == rangeName));
            if (register == null) throw new InvalidRegisterConfigurationException($"Invalid register configuration. Cannot find register: {rangeName}");

            // First cannot fail here, because the register was chosen for holding a range with
            // this name.
            var valueRange = register.Ranges.First(e => e.Name == rangeName);

            if (!ValidateRangeValue(valueRange, command.Value))
            {
                throw new InvalidRegisterConfigurationException($"Invalid register configuration. Bit/byte register '{valueRange.Name}' has wrong length.");
            }

            var bytes = _commandTranslator.TranslateRegisterWrite(register.Address, rangeName, command.Value);

            // bytes[0] and bytes[1] are read as a little-endian address and bytes[2] as the data
            // byte. For example, {0x05, 0x00, 0x3A} means address 5. Single throws if the state
            // holds no row, or more than one row, at that address.
            var registerRow = _platformStateManager.GetCurentState().Registers.RegisterRows.Single(e => e.Address == (bytes[0] | bytes[1] << 8));

            // An unchanged byte skips both the log entry and the write.
            if (bytes[2] != registerRow.Data)
            {
                _eventAggregator
                    .GetEvent<LogEvent>()
                    .Publish(new LogEventData($"Command 'Register write ['{command.Type.Name}': {command.Value}]' has been sent", LogEventStatus.Info));
            }
            else
            { 
                return;
            }

            _platformStateManager.RegisterWrite((uint) (bytes[0] | bytes[1] << 8), bytes[2]);
        }

        private static bool ValidateRangeValue(INamedRange range, byte value)
        {
            // The loop sums 2^i over the width, which gives 2^width − 1. For StartIndex 2 and
            // EndIndex 4 the width is 3 and the maximum is 1+2+4 = 7, so 8 is rejected. If
            // EndIndex is below StartIndex, the maximum stays 0 and only value 0 passes.
            var bitsCount = range.EndIndex - range.StartIndex + 1;

            var maxValue = 0;
            for (var i = 0; i < bitsCount; i++)
            {
                maxValue = maxValue + (int)Math.Pow(2, i);
            }

            if (maxValue < value)
            {
                return false;
            }

            return true;
        }
    }
}
