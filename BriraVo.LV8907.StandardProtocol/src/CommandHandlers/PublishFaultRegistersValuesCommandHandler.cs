/*
 * Takes the current register rows from the platform state manager, has the command translator
 * expand them into named bit ranges, and publishes each fault-related range as its own typed
 * event. Each value goes out on RegisterValueChangedEvent<T>, where T is the register type whose
 * simple name matches the range, so subscribers listen per field. Ranges whose names match none of
 * the listed types are skipped. That is how the sibling handlers can run the same full translation
 * and each pick out only its own fields.
 */
using System.Linq;
using BriraVo.Common.Infrastructure;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Data.Rows;
using BriraVo.LV8907.StandardProtocol.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;
using Prism.Events;
using Prism.Regions;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class PublishFaultRegistersValuesCommandHandler : PlatformCommandHandlerBase<PublishFaultRegistersValuesCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;
        private readonly ICommandTranslator _commandTranslator;

        public PublishFaultRegistersValuesCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager, ICommandTranslator commandTranslator)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
            _commandTranslator = commandTranslator;
        }

        /// <summary>
        /// The command carries no data; it triggers a full re-read and republish of every matching
        /// field, whether or not its value changed.
        /// </summary>
        protected override void Handle(PublishFaultRegistersValuesCommand command)
        {
            // ToList enumerates the rows once into a list, so the translator works on one fixed
            // enumeration of the current registers.
            var registerRows = _platformStateManager.GetCurentState().Registers.RegisterRows.ToList();
            // Materializing the translated ranges here means any deferred translation finishes
            // before the first event is published.
            var bitByteRegisters = _commandTranslator.TranslateAllRegisters(registerRows).ToList();

            foreach (var reg in bitByteRegisters)
            {
                var rangeName = reg.NamedRangeName;
                // Matching compares against typeof(X).Name, the bare class name without namespace,
                // using exact case-sensitive equality, so a range named wdtsel0 would match
                // nothing and be dropped without error. WDTSEL at the end is not shadowed by
                // WDTSEL0 or WDTSEL1 because the test is full equality, not a prefix match. The
                // names are distinct, so at most one branch fires per range, but a range appearing
                // twice in the list is published twice.
                if (rangeName == typeof(WDTSEL0).Name) PublishEvent<WDTSEL0>(reg.Value);
                else if (rangeName == typeof(WDTSEL1).Name) PublishEvent<WDTSEL1>(reg.Value);
                else if (rangeName == typeof(RCVTM).Name) PublishEvent<RCVTM>(reg.Value);
                else if (rangeName == typeof(VDHOVPEN).Name) PublishEvent<VDHOVPEN>(reg.Value);
                else if (rangeName == typeof(OOPOEN).Name) PublishEvent<OOPOEN>(reg.Value);
                else if (rangeName == typeof(CLDOEN).Name) PublishEvent<CLDOEN>(reg.Value);
                else if (rangeName == typeof(FGERACCEN).Name) PublishEvent<FGERACCEN>(reg.Value);
                else if (rangeName == typeof(RCSMPMD).Name) PublishEvent<RCSMPMD>(reg.Value);
                else if (rangeName == typeof(RCSMPEN).Name) PublishEvent<RCSMPEN>(reg.Value);
                else if (rangeName == typeof(OPDTM).Name) PublishEvent<OPDTM>(reg.Value);
                else if (rangeName == typeof(FGERDECEN).Name) PublishEvent<FGERDECEN>(reg.Value);
                else if (rangeName == typeof(FGERDEC).Name) PublishEvent<FGERDEC>(reg.Value);
                else if (rangeName == typeof(FGERACC).Name) PublishEvent<FGERACC>(reg.Value);
                else if (rangeName == typeof(FSPDTM).Name) PublishEvent<FSPDTM>(reg.Value);
                else if (rangeName == typeof(OVPMASK).Name) PublishEvent<OVPMASK>(reg.Value);
                else if (rangeName == typeof(PPDOSEL).Name) PublishEvent<PPDOSEL>(reg.Value);
                else if (rangeName == typeof(FSCDT).Name) PublishEvent<FSCDT>(reg.Value);
                else if (rangeName == typeof(FSCDL).Name) PublishEvent<FSCDL>(reg.Value);
                else if (rangeName == typeof(CPTM).Name) PublishEvent<CPTM>(reg.Value);
                else if (rangeName == typeof(THTH).Name) PublishEvent<THTH>(reg.Value);
                else if (rangeName == typeof(TSTS).Name) PublishEvent<TSTS>(reg.Value);
                else if (rangeName == typeof(WDTEN).Name) PublishEvent<WDTEN>(reg.Value);
                else if (rangeName == typeof(WDT).Name) PublishEvent<WDT>(reg.Value);
                else if (rangeName == typeof(VCLVPEN).Name) PublishEvent<VCLVPEN>(reg.Value);
                else if (rangeName == typeof(CPEN).Name) PublishEvent<CPEN>(reg.Value);
                else if (rangeName == typeof(THWEN).Name) PublishEvent<THWEN>(reg.Value);
                else if (rangeName == typeof(THPEN).Name) PublishEvent<THPEN>(reg.Value);
                else if (rangeName == typeof(FSPEN).Name) PublishEvent<FSPEN>(reg.Value);
                else if (rangeName == typeof(OVPEN).Name) PublishEvent<OVPEN>(reg.Value);
                else if (rangeName == typeof(OCPEN).Name) PublishEvent<OCPEN>(reg.Value);
                else if (rangeName == typeof(DIAGSEL).Name) PublishEvent<DIAGSEL>(reg.Value);
                else if (rangeName == typeof(CPLT).Name) PublishEvent<CPLT>(reg.Value);
                else if (rangeName == typeof(FSPLT).Name) PublishEvent<FSPLT>(reg.Value);
                else if (rangeName == typeof(OCPLT).Name) PublishEvent<OCPLT>(reg.Value);
                else if (rangeName == typeof(DLTO).Name) PublishEvent<DLTO>(reg.Value);
                else if (rangeName == typeof(WDTSEL).Name) PublishEvent<WDTSEL>(reg.Value);
            }
        }

        /// <summary>
        /// Prism's GetEvent returns one event instance per closed generic type, so
        /// RegisterValueChangedEvent&lt;WDT&gt; and RegisterValueChangedEvent&lt;WDTEN&gt; reach
        /// separate subscriber sets; the payload is the raw byte from the translated range.
        /// </summary>
        private void PublishEvent<T>(byte value)
        {
            _eventAggregator.GetEvent<RegisterValueChangedEvent<T>>().Publish(value);
        }
    }
}
