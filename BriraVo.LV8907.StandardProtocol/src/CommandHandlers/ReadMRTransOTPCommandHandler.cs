/*
 * Reads a set of registers from the device and republishes the resulting register map. The busy
 * indicator is raised first. The configured protocol is stopped, and the state manager runs a
 * multi-register read. Whether that read succeeds or fails, the finally block publishes the cached
 * register rows, restarts the protocol and clears the busy indicator.
 */
namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    #region <<Using>>
    using System;
    using System.Linq;
    using Common.Data;
    using Common.Events;
    using Common.Infrastructure;
    using Common.Interfaces;
    using Unity;
    using Platforms.LV8907.Commands;
    using Platforms.LV8907.Data;
    using Platforms.LV8907.Events;
    using Prism.Events;
    using Communication;
#endregion

    internal class ReadMRTransOTPCommandHandler : PlatformCommandHandlerBase<ReadMRTransOTPCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformConfiguration _configuration;
        private readonly IProtocol _protocol;
        private readonly IPlatformStateManager _platformStateManager;

        public ReadMRTransOTPCommandHandler(IEventAggregator eventAggregator, IUnityContainer unityContainer, IPlatformConfiguration configuration, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _configuration = configuration;
            // Picks the protocol whose Id equals the subplatform's ProtocolId. Single throws at
            // construction if none match or several do.
            _protocol = unityContainer.ResolveAll<IProtocol>().Single(e => e.Id == _configuration.Subplatform.ProtocolId);
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(ReadMRTransOTPCommand command)
        {
            _eventAggregator
                .GetEvent<LogEvent>()
                .Publish(new LogEventData("Read from main registers and covert to OTP", LogEventStatus.Info));

            _eventAggregator.GetEvent<BusyIndicatorValueChangedEvent>().Publish(new BusyIndicatorData(true, "MR to OTP in progress"));

            try
            {
                // Stop is inside try, so the finally block restarts the protocol even when Stop
                // itself throws.
                _protocol.Stop();

                _platformStateManager.MultiRegisterRead(0x03);

                _eventAggregator
               .GetEvent<LogEvent>()
               .Publish(new LogEventData("MR to OTP conversion done", LogEventStatus.Debug));
            }
            catch (InvalidOperationException ex)
            {
                _eventAggregator
                .GetEvent<LogEvent>()
                .Publish(new LogEventData("MR OTP error! " + ex.Message, LogEventStatus.Error));
            }
            finally
            {
                // Published in finally so listeners get the register map even after a failed read.
                var registerItems = _platformStateManager.GetCurentState().Registers.RegisterRows.Select(row => new RegisterItem() { Address = row.Address, Data = row.Data });
                _eventAggregator.GetEvent<CurrentRegistersEvent>().Publish(registerItems);
                _protocol.Start();

                _eventAggregator.GetEvent<BusyIndicatorValueChangedEvent>().Publish(new BusyIndicatorData(false, ""));
            }
        }
    }
}
