/*
 * Handles the WDTSEL command by publishing a single message-level log entry through the Prism
 * event aggregator.
 */
using Prism.Events;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.Platforms.LV8907.Commands;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class SetWDTSELCommandHandler : PlatformCommandHandlerBase<SetWDTSELCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public SetWDTSELCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(SetWDTSELCommand command)
        {
            // The log text is fixed and includes nothing taken from the command.
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("'Set WDTSEL[2:0]' command has been sent", LogEventStatus.Message));
        }
    }
}
