/*
 * Logs a Set PWM request and forwards the enable flag, frequency and scaled duty cycle to the
 * platform state manager.
 */
using BriraVo.Common.Data;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Common.Events;
using Prism.Events;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class SetPWMCommandHandler : PlatformCommandHandlerBase<SetPWMCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public SetPWMCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(SetPWMCommand command)
        {
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("'Set PWM' command has been sent"));

            // The duty cycle is multiplied by 10 and cast to short, and the cast truncates toward
            // zero. For example, 37.5 becomes 375 and 12.34 becomes 123.
            _platformStateManager.Pwm(command.IsEnable ? PWMState.Enable : PWMState.Disable, command.Frequency, (short)(command.DutyCycle * 10d));
        }
    }
}
