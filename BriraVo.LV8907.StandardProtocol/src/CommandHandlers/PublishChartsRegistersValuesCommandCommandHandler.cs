/*
 * Takes the current register rows, translates them all into named-range values and publishes only
 * the FGOF value on its typed RegisterValueChangedEvent. The other translated values are dropped.
 */
using System.Linq;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;
using Prism.Events;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class PublishChartsRegistersValuesCommandCommandHandler : PlatformCommandHandlerBase<PublishChartsRegistersValuesCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;
        private readonly ICommandTranslator _commandTranslator;
        public PublishChartsRegistersValuesCommandCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager, ICommandTranslator commandTranslator)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
            _commandTranslator = commandTranslator;
        }

        protected override void Handle(PublishChartsRegistersValuesCommand command)
        {
            // Copies the rows into a list, so the translator works on a fixed snapshot of the
            // current state.
            var rows = _platformStateManager.GetCurentState().Registers.RegisterRows.ToList();

            // Matches on the simple type name, so the translated range name must equal "FGOF"
            // exactly. If several entries match, the first one wins.
            var fgof = _commandTranslator.TranslateAllRegisters(rows).FirstOrDefault(e => e.NamedRangeName == typeof(FGOF).Name);

            // If the translation has no FGOF entry, nothing is published.
            if (fgof != null)
            {
                _eventAggregator.GetEvent<RegisterValueChangedEvent<FGOF>>().Publish(fgof.Value);
            }

        }
    }
}
