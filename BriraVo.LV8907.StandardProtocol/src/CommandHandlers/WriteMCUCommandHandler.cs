/*
 * Commits data to the device's MCU memory as a single blocking step. The handler logs the request
 * and shows the busy indicator. The configured protocol is paused around the state manager's write
 * and resumed in finally.
 */
namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    #region <<Using>>

    using System.Linq;
    using Common.Data;
    using Common.Events;
    using Common.Infrastructure;
    using Common.Interfaces;
    using CommandHandlers;
    using Unity;
    using Platforms.LV8907.Commands;
    using Prism.Events;
    using Communication;

    #endregion

    internal class WriteMCUCommandHandler : PlatformCommandHandlerBase<WriteMCUCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;
        private readonly IProtocol _protocol;
        private readonly IPlatformConfiguration _configuration;

        public WriteMCUCommandHandler(IEventAggregator eventAggregator, IUnityContainer unityContainer, IPlatformConfiguration configuration, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
            _configuration = configuration;
            // Resolves the one protocol whose Id equals the subplatform's ProtocolId. Single
            // throws during construction on zero or several matches.
            _protocol = unityContainer.ResolveAll<IProtocol>().Single(e => e.Id == _configuration.Subplatform.ProtocolId);
        }

        /// <summary>
        /// There is no catch, so a failure in MCUWrite reaches the caller, though only after the
        /// protocol restart and busy-indicator reset.
        /// </summary>
        protected override void Handle(WriteMCUCommand command)
        {
            _eventAggregator
                .GetEvent<LogEvent>()
                .Publish(new LogEventData("Command 'SaveMCU' has been sent", LogEventStatus.Info));

            _eventAggregator
                .GetEvent<BusyIndicatorValueChangedEvent>()
                .Publish(new BusyIndicatorData(true, "in progress"));

            // The protocol is stopped so its own traffic cannot interleave with the memory write.
            // finally restarts it and clears the busy indicator, an exception included.
            _protocol.Stop();
            try
            {
                _platformStateManager.MCUWrite();
            }
            finally
            {
                _protocol.Start();

                _eventAggregator
                    .GetEvent<BusyIndicatorValueChangedEvent>()
                    .Publish(new BusyIndicatorData(false, ""));
            }
        }
    }
}
