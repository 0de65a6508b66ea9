/*
 * Logs a Set Spi state request and passes the requested SPI state to the platform state manager.
 */
using BriraVo.Common.Data;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Common.Events;
using Prism.Events;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class SetSpiStateCommandHandler : PlatformCommandHandlerBase<SetSpiStateCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public SetSpiStateCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(SetSpiStateCommand command)
        {
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("Set Spi state command has been sent"));

            // A true IsActive maps to SpiState.Active, and false maps to SpiState.InActive.
            _platformStateManager.Spi(command.IsActive ? SpiState.Active : SpiState.InActive);
        }
    }
}
