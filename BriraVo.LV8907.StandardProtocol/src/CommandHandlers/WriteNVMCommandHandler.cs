/*
 * Saves to the device's non-volatile memory. The handler logs the request and raises the busy
 * indicator. It pauses the configured protocol for the state manager's NVM write, then resumes it
 * and clears the indicator.
 */
namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    #region <<Using>>

    using System.Linq;
    using Common.Data;
    using Common.Events;
    using Common.Infrastructure;
    using Common.Interfaces;
    using Unity;
    using Platforms.LV8907.Commands;
    using Prism.Events;
    using Communication;

    #endregion

    internal class WriteNVMCommandHandler : PlatformCommandHandlerBase<WriteNVMCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;
        private readonly IProtocol _protocol;
        private readonly IPlatformConfiguration _configuration;

        public WriteNVMCommandHandler(IEventAggregator eventAggregator, IUnityContainer unityContainer, IPlatformConfiguration configuration, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
            _configuration = configuration;
            // Single throws during construction unless exactly one resolved protocol has the
            // subplatform's ProtocolId.
            _protocol = unityContainer.ResolveAll<IProtocol>().Single(e => e.Id == _configuration.Subplatform.ProtocolId);
        }

        /// <summary>
        /// Exceptions from NVMWrite are not caught here. They reach the caller after the finally
        /// block runs.
        /// </summary>
        protected override void Handle(WriteNVMCommand command)
        {
            _eventAggregator
                .GetEvent<LogEvent>()
                .Publish(new LogEventData("Command 'SaveEEPROM' has been sent", LogEventStatus.Info));

            _eventAggregator
                .GetEvent<BusyIndicatorValueChangedEvent>()
                .Publish(new BusyIndicatorData(true, "in progress"));

            // The write runs with the protocol stopped. finally restarts it and hides the busy
            // indicator, an exception included.
            _protocol.Stop();
            try
            {
                _platformStateManager.NVMWrite();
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
