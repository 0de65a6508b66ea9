/*
 * Logs a raw register write and then passes the address and value to the platform state manager
 * unchanged.
 */
using BriraVo.Common.Data;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Common.Events;
using Prism.Events;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class RegisterWriteCommandHandler : PlatformCommandHandlerBase<RegisterWriteCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public RegisterWriteCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(RegisterWriteCommand command)
        {
            // The log entry is published before the write, so it appears even if the write throws.
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData($"Command 'Register write ['0x{command.RegisterAddress:X2}', '{command.Value}']' has been sent"));

            _platformStateManager.RegisterWrite(command.RegisterAddress, command.Value);
        }
    }
}
