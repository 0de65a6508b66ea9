/*
 * Encodes a duty cycle and a brake flag into two bytes and writes them at 0x301 through the state
 * manager's multi-byte write, after publishing a log entry.
 */
using Prism.Events;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.Platforms.LV8907.Commands;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class SetRegisterPWMCommandHandler : PlatformCommandHandlerBase<SetRegisterPWMCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public SetRegisterPWMCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(SetRegisterPWMCommand command)
        {
            // The first byte holds bits 0-7 of the duty cycle. The second holds bits 8-9 in its
            // two lowest bits and the brake flag in bit 7. For example, duty 0x2A5 with brake on
            // gives [0xA5, 0x82].
            var registerData = new[]
            {
                (byte)(command.DutyCycle & 0xFF),
                (byte)((command.DutyCycle >> 8) & 0x3 | (command.IsBrakeEnable ? 0x80 : 0))
            };

            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("'Set PWMDTIN[9:0]' command has been sent", LogEventStatus.Message));

            _platformStateManager.LV8961MultByteRegisterWrite(0x301, registerData);
        }
    }
}
