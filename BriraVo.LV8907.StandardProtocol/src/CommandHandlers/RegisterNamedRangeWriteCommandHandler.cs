/*
 * Writes one named bit range of a register: it logs the request, lets the translator turn the
 * address, cell name and value into bytes, then sends the resulting address and data to the state
 * manager.
 */
using BriraVo.Common.Data;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Common.Events;
using Prism.Events;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class RegisterNamedRangeWriteCommandHandler : PlatformCommandHandlerBase<RegisterNamedRangeWriteCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;
        private readonly ICommandTranslator _commandTranslator;

        public RegisterNamedRangeWriteCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager, ICommandTranslator commandTranslator)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
            _commandTranslator = commandTranslator;
        }

        protected override void Handle(RegisterNamedRangeWriteCommand command)
        {
            // The :X2 format pads the address to at least two hex digits, so address 10 is logged
            // as 0x0A.
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData($"Command 'Register write ['0x{command.RegisterAddress:X2}': {command.Value}] has been sent"));

            var translatedRegisterWrite = _commandTranslator.TranslateRegisterWrite(command.RegisterAddress, command.CellName, command.Value);
            // The translator's first two bytes form the address in little-endian order, and the
            // third byte is the data. For example, [0x34, 0x12, 0x05] writes 5 to address 0x1234.
            _platformStateManager.RegisterWrite((uint)(translatedRegisterWrite[0] | (translatedRegisterWrite[1] << 8)), translatedRegisterWrite[2]);
        }
    }
}
