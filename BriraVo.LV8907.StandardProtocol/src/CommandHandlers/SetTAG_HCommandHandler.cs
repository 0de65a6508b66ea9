/*
 * Splits a 15-bit TAG_H value into two bytes, logs the command, and writes the bytes at 0x11
 * through the state manager's multi-byte write.
 */
using Prism.Events;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.Platforms.LV8907.Commands;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class SetTAG_HCommandHandler : PlatformCommandHandlerBase<SetTAG_HCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public SetTAG_HCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(SetTAG_HCommand command)
        {
            // The low byte comes first, followed by bits 8-14 masked to seven bits, so bit 15 is
            // dropped. For example, 0x1234 gives [0x34, 0x12] and 0xFFFF gives [0xFF, 0x7F].
            var registerData = new[]
            {
                (byte)(command.TagH & 0xFF),
                (byte)((command.TagH >> 8) & 0x7F)
            };

            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("'Set TAG_H[14:0]' command has been sent", LogEventStatus.Message));

            _platformStateManager.LV8961MultByteRegisterWrite(0x11, registerData);
        }
    }
}
