/*
 * Reads the current register rows and translates them into named-range values through the command
 * translator, the same way the sibling publish handlers do.
 */
using System.Linq;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;
using Prism.Events;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class PublishSystemRegistersValuesCommandHandler : PlatformCommandHandlerBase<PublishSystemRegistersValuesCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;
        private readonly ICommandTranslator _commandTranslator;
        public PublishSystemRegistersValuesCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager, ICommandTranslator commandTranslator)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
            _commandTranslator = commandTranslator;
        }

        protected override void Handle(PublishSystemRegistersValuesCommand command)
        {
            var rows = _platformStateManager.GetCurentState().Registers.RegisterRows.ToList();
            // The translation runs against a list snapshot of the rows taken just above.
            var namedRangeValues = _commandTranslator.TranslateAllRegisters(rows).ToList();
        }

        /// <summary>
        /// Resolves the event aggregator's RegisterValueChangedEvent for the register type T and
        /// publishes the byte to its subscribers.
        /// </summary>
        private void PublishEvent<T>(byte value)
        {
            _eventAggregator.GetEvent<RegisterValueChangedEvent<T>>().Publish(value);
        }
    }
}
