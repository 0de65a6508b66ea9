/*
 * Switches the platform's Enout output to the running state through the state manager and then
 * logs that the Run command was sent.
 */
using BriraVo.Common.Data;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Common.Events;
using Prism.Events;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class RunCommandHandler : PlatformCommandHandlerBase<RunCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public RunCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(RunCommand command)
        {
            // The log entry comes after this call, so if the call throws, no log entry is
            // published.
            _platformStateManager.Enout(EnoutState.Running);
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData($"Command 'Run' has been sent"));
        }
    }
}
