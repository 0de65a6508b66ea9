/*
 * Starts demo mode: it logs that the command was sent, then passes the running state together with
 * the command's sampling, duty step and start delay to the state manager.
 */
using Prism.Events;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;
using BriraVo.Platforms.LV8907.Commands;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class StartDemoCommandHandler : PlatformCommandHandlerBase<StartDemoCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public StartDemoCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(StartDemoCommand command)
        {
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("Command 'Start Demo' has been sent", LogEventStatus.Message));
            // The three demo parameters are passed through from the command unchanged; any range
            // checks are left to the state manager.
            _platformStateManager.DemoMode(DemoState.DemoRunning, command.Sampling, command.DutyStep, command.StartDelay);
        }
    }
}
