/*
 * Packs six loop gain fields into three bytes, logs that the command was sent, and then hands the
 * bytes to the state manager as a multi-byte write at 0x09.
 */
using Prism.Events;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.Platforms.LV8907.Commands;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class SetLoopGainCommandHandler : PlatformCommandHandlerBase<SetLoopGainCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public SetLoopGainCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(SetLoopGainCommand command)
        {
            // Each byte puts the x gain in the high nibble and the g gain in the low nibble; for
            // example, pxgain 3 and pggain 5 give 0x35. Neither part is masked, so each value is
            // taken to already fit in four bits.
            var registerData = new[]
            {
                (byte)(command.pxgain << 4 | command.pggain),
                (byte)(command.ixgain << 4 | command.iggain),
                (byte)(command.txgain << 4 | command.tggain)
            };

            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("'Set PXPG,IXIG,TXTG' command has been sent", LogEventStatus.Message));

            _platformStateManager.LV8961MultByteRegisterWrite(0x09, registerData);
        }
    }
}
