/*
 * Burns a block of OTP data. The command items are packed into a byte buffer indexed by address
 * relative to 0x1000. With the protocol stopped and the busy indicator shown, the buffer is handed
 * to the state manager. InvalidOperationException is logged as an error, and in every case the
 * protocol restarts and the indicator clears.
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
    using Prism.Events;
    using Communication;
    #endregion
    internal class WriteOTPDataCommandHandler : PlatformCommandHandlerBase<WriteOTPDataCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformConfiguration _configuration;
        private readonly IProtocol _protocol;
        private readonly IPlatformStateManager _platformStateManager;

        public WriteOTPDataCommandHandler(IEventAggregator eventAggregator, IUnityContainer unityContainer, IPlatformConfiguration configuration, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _configuration = configuration;
            _protocol = unityContainer.ResolveAll<IProtocol>().Single(e => e.Id == _configuration.Subplatform.ProtocolId);
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(WriteOTPDataCommand command)
        {
            // The buffer length is the item count, so the items must cover the addresses 0x1000 to
            // 0x1000+count−1.
            var buffer = new byte[command.Items.Count];
            _eventAggregator
                .GetEvent<LogEvent>()
                .Publish(new LogEventData("Command 'OTP write' has been sent", LogEventStatus.Info));

            foreach (var item in command.Items)
            {
                // Four items at 0x1000–0x1003 fill indices 0–3. A duplicate address overwrites the
                // earlier byte and leaves a gap that stays 0. An address outside the window throws
                // here, before the busy indicator and protocol stop.
                buffer[item.Address - 0x1000] = item.Data;
            }

            _eventAggregator.GetEvent<BusyIndicatorValueChangedEvent>().Publish(new BusyIndicatorData(true, "OTP in progress"));

            try
            {
                // Inside try, so the finally block restarts the protocol even if Stop throws.
                _protocol.Stop();
                _platformStateManager.SaveROM(buffer);
                _eventAggregator
               .GetEvent<LogEvent>()
               .Publish(new LogEventData("OTP write: success!", LogEventStatus.Debug));
            }
            catch (InvalidOperationException ex)
            {
                _eventAggregator
                .GetEvent<LogEvent>()
                .Publish(new LogEventData("OTP write: error! " + ex.Message, LogEventStatus.Error));
            }
            finally
            {
                _protocol.Start();
                _eventAggregator.GetEvent<BusyIndicatorValueChangedEvent>().Publish(new BusyIndicatorData(false, ""));
            }
        }
    }
}
