/*
 * Handles a register import: it logs the request, turns the busy indicator on, stops the protocol
 * and passes the command's registers to the platform state manager as a list. Success or failure
 * is reported only through a log event, because the exception is caught here. The finally block
 * runs on both outcomes: it writes 1 to register 19, logs "RECALC done", restarts the protocol and
 * clears the busy indicator. About one second later a pool thread sends a refresh-all command.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using BriraVo.Common.Data;
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using BriraVo.Common.Events;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.Platforms.LV8907.Commands;
using Prism.Events;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class ImportRegistersCommandHandler : PlatformCommandHandlerBase<ImportRegistersCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IProtocol _protocol;
        private readonly ICurrentPlatform _currentPlatform;
        private readonly IPlatformConfiguration _configuration;
        private readonly IPlatformStateManager _platformStateManager;

        public ImportRegistersCommandHandler(IEventAggregator eventAggregator, ICurrentPlatform currentPlatform, IUnityContainer unityContainer, IPlatformConfiguration configuration, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _configuration = configuration;
            // Picks the protocol whose Id matches the configured subplatform's ProtocolId. Single
            // throws if no registered IProtocol matches, or if more than one does, so construction
            // fails in that case.
            _protocol = unityContainer.ResolveAll<IProtocol>().Single(e => e.Id == _configuration.Subplatform.ProtocolId);
            _platformStateManager = platformStateManager;
            _currentPlatform = currentPlatform;
        }

        protected override void Handle(ImportRegistersCommand command)
        {
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("Command 'Import registers' has been sent"));
            _eventAggregator.GetEvent<BusyIndicatorValueChangedEvent>().Publish(new BusyIndicatorData(true, "Import in progress"));

            try
            {
                // The protocol is stopped before the import, and the finally block starts it again
                // even when the import throws.
                _protocol.Stop();
                _platformStateManager.ImportRegisters(command.Registers.ToList());
                _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("Import completed!", LogEventStatus.Success));
            }
            catch (Exception ex)
            {
                // The exception is swallowed after logging, so the caller never sees a failed
                // import.
                _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData($"Import failed. {ex.Message}", LogEventStatus.Error));
            }
            finally
            {
                // This write and the restart below also run after a failed import.
                _platformStateManager.RegisterWrite(19u, 1);
                _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("RECALC done", LogEventStatus.Success));
                _protocol.Start();
                _eventAggregator.GetEvent<BusyIndicatorValueChangedEvent>().Publish(new BusyIndicatorData(false, ""));

                // Fire-and-forget: Handle returns before the refresh is sent, and nothing observes
                // an exception thrown by Send.
                Task.Run(() =>
                    {
                        Thread.Sleep(1000);
                        _currentPlatform.Send(new RefreshAllCommand());
                    });
            }
        }
    }
}
