/*
 * Reads the current platform state and rebroadcasts its PWM values through the Prism event
 * aggregator, without writing anything to the device. Two summary events are built straight from
 * the state. Every register row is then translated into named bit/byte ranges, and one typed event
 * goes out for each of the five PWM ranges the switch recognises.
 */
using System.Linq;
using Prism.Events;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;
using BriraVo.LV8907.StandardProtocol.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class PublishPWMRegistersValuesCommandHandler : PlatformCommandHandlerBase<PublishPWMRegistersValuesCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;
        private readonly ICommandTranslator _commandTranslator;

        public PublishPWMRegistersValuesCommandHandler(
            IEventAggregator eventAggregator,
            IPlatformStateManager platformStateManager,
            ICommandTranslator commandTranslator)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
            _commandTranslator = commandTranslator;
        }

        protected override void Handle(PublishPWMRegistersValuesCommand command)
        {
            // The state is read once, so the summary events and the per-register events all come
            // from the same snapshot.
            var currentState = _platformStateManager.GetCurentState();
            var registerRows = currentState.Registers.RegisterRows.ToList();

            // Translation turns the raw register rows into named bit/byte ranges, each with its
            // own value, and the switch below keys on those names.
            var bitByteRegisters = _commandTranslator.TranslateAllRegisters(registerRows).ToList();

            // IsEnable is true only when PwmEna equals PWMState.Enable; any other state is
            // reported as disabled.
            _eventAggregator.GetEvent<PWMChangedEvent>().Publish(new PWMData
            {
                DutyCycle = currentState.Pwm.Duty,
                Frequency = currentState.Pwm.PwmFreq,
                IsEnable = currentState.Pwm.PwmEna == PWMState.Enable
            });

            _eventAggregator.GetEvent<RegisterPWMChangedEvent>().Publish(new RegisterPWMData
            {
                IsBrakeEnabled = currentState.RegisterPwm.BRK == BRKState.Enable,
                DutyCycle = currentState.RegisterPwm.Duty
            });

            foreach (var bitByteRegister in bitByteRegisters)
            {
                // nameof yields the bare type name, so a range must carry exactly that name to
                // match. Ranges that are not listed are skipped, and a name that appears twice is
                // published twice.
                switch (bitByteRegister.NamedRangeName)
                {
                    case nameof(SPIINSEL):
                        PublishEvent<SPIINSEL>(bitByteRegister.Value);
                        break;
                    case nameof(PWMON):
                        PublishEvent<PWMON>(bitByteRegister.Value);
                        break;
                    case nameof(PWMF):
                        PublishEvent<PWMF>(bitByteRegister.Value);
                        break;
                    case nameof(PWMINSEL):
                        PublishEvent<PWMINSEL>(bitByteRegister.Value);
                        break;
                    case nameof(BRK):
                        PublishEvent<BRK>(bitByteRegister.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// Each register type T has its own RegisterValueChangedEvent&lt;T&gt;, so a subscriber
        /// listens for one register and receives only its byte value.
        /// </summary>
        private void PublishEvent<T>(byte value)
        {
            _eventAggregator.GetEvent<RegisterValueChangedEvent<T>>().Publish(value);
        }
    }
}
