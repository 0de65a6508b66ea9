/*
 * Refreshes every register view by sending the eight publish commands through the current
 * platform, one after another in a fixed order. Each command is handled by its own publish
 * handler, which reads the platform state and raises events.
 */
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class RefreshAllCommandHandler : PlatformCommandHandlerBase<RefreshAllCommand>
    {
        private readonly ICurrentPlatform _currentPlatform;

        public RefreshAllCommandHandler(ICurrentPlatform currentPlatform)
        {
            _currentPlatform = currentPlatform;
        }

        protected override void Handle(RefreshAllCommand command)
        {
            // Each Send creates a new, empty command; the handlers take their data from the
            // platform state, not from the command.
            _currentPlatform.Send(new PublishChartsRegistersValuesCommand());
            _currentPlatform.Send(new PublishFaultRegistersValuesCommand());
            _currentPlatform.Send(new PublishInverterRegistersValuesCommand());
            _currentPlatform.Send(new PublishPWMFGTTranslationRegistersValuesCommand());
            _currentPlatform.Send(new PublishPWMRegistersValuesCommand());
            _currentPlatform.Send(new PublishPWMTranslationRegistersValuesCommand());
            _currentPlatform.Send(new PublishStartupRegistersValuesCommand());
            _currentPlatform.Send(new PublishSystemRegistersValuesCommand());
        }
    }
}
