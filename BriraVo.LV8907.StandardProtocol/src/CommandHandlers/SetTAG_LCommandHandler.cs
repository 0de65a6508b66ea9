/*
 * Splits a 15-bit TAG_L value into two bytes, logs the command, and writes the bytes at 0x0F
 * through the state manager's multi-byte write.
 */
using Prism.Events;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.Platforms.LV8907.Commands;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class SetTAG_LCommandHandler : PlatformCommandHandlerBase<SetTAG_LCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public SetTAG_LCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(SetTAG_LCommand command)
        {
            // The low byte is sent first, then bits 8-14 masked with 0x7F, so any bit 15 is lost.
            // For example, 0x4ABC gives [0xBC, 0x4A] and 0xCABC gives [0xBC, 0x4A] as well.
            var registerData = new[]
            {
                (byte)(command.TagL & 0xFF),
                (byte)((command.TagL >> 8) & 0x7F)
            };

            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("'Set TAG_L[14:0]' command has been sent", LogEventStatus.Message));

            _platformStateManager.LV8961MultByteRegisterWrite(0x0F, registerData);
        }
    }
}
