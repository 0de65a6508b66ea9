/*
 * Rebroadcasts the current values of the PWM translation registers. It reads the platform state,
 * translates every register row into named bit/byte ranges, and publishes a typed
 * RegisterValueChangedEvent for each of the six range names it recognises. It publishes no summary
 * events and does not write to the device.
 */
using System.Linq;
using Prism.Events;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class PublishPWMTranslationRegistersValuesCommandHandler : PlatformCommandHandlerBase<PublishPWMTranslationRegistersValuesCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;
        private readonly ICommandTranslator _commandTranslator;

        public PublishPWMTranslationRegistersValuesCommandHandler(
            IEventAggregator eventAggregator,
            IPlatformStateManager platformStateManager,
            ICommandTranslator commandTranslator)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
            _commandTranslator = commandTranslator;
        }

        protected override void Handle(PublishPWMTranslationRegistersValuesCommand command)
        {
            var currentState = _platformStateManager.GetCurentState();
            var registerRows = currentState.Registers.RegisterRows.ToList();

            // The rows are translated in a single call, and the switch then picks out only the
            // ranges this handler owns from the full result.
            var bitByteRegisters = _commandTranslator.TranslateAllRegisters(registerRows).ToList();

            foreach (var bitByteRegister in bitByteRegisters)
            {
                // Matching is done on the exact type name through nameof. Unlisted ranges are
                // ignored, and a repeated name produces a repeated event.
                switch (bitByteRegister.NamedRangeName)
                {
                    case nameof(SSCGEN):
                        PublishEvent<SSCGEN>(bitByteRegister.Value);
                        break;
                    case nameof(SSCGCN):
                        PublishEvent<SSCGCN>(bitByteRegister.Value);
                        break;
                    case nameof(SSCGDS):
                        PublishEvent<SSCGDS>(bitByteRegister.Value);
                        break;
                    case nameof(REGSEL):
                        PublishEvent<REGSEL>(bitByteRegister.Value);
                        break;
                    case nameof(VCEN):
                        PublishEvent<VCEN>(bitByteRegister.Value);
                        break;
                    case nameof(FRMD):
                        PublishEvent<FRMD>(bitByteRegister.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// The event type is closed over T, so only subscribers of that particular register type
        /// receive the byte.
        /// </summary>
        private void PublishEvent<T>(byte value)
        {
            _eventAggregator.GetEvent<RegisterValueChangedEvent<T>>().Publish(value);
        }
    }
}
