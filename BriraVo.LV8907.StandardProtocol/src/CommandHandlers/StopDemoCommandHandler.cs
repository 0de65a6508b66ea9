/*
 * Stops demo mode by logging the command and then switching the state manager to the stand-by demo
 * state.
 */
using Prism.Events;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;
using BriraVo.Platforms.LV8907.Commands;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class StopDemoCommandHandler : PlatformCommandHandlerBase<StopDemoCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public StopDemoCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(StopDemoCommand command)
        {
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("Command 'Stop Demo' has been sent", LogEventStatus.Message));
            // Sampling, duty step and start delay are all passed as zero, because the stand-by
            // call takes no values from the command.
            _platformStateManager.DemoMode(DemoState.DemoStandBy, 0, 0, 0);
        }
    }
}
