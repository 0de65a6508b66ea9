/*
 * Handles a StandbyCommand by publishing an informational log entry through the Prism event
 * aggregator and then calling Enout on the platform state manager with EnoutState.StandBy; both
 * collaborators are injected.
 */
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;
using BriraVo.Platforms.LV8907.Commands;
using Prism.Events;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class StandbyCommandHandler : PlatformCommandHandlerBase<StandbyCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public StandbyCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(StandbyCommand command)
        {
            // The log entry is published before Enout runs, so it appears even if that call
            // throws.
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData(
                    "Command 'Standby' has been sent",
                    LogEventStatus.Information));

            _platformStateManager.Enout(EnoutState.StandBy);
        }
    }
}
