/*
 * Republishes the inverter-related register fields from the current device state. The rows come
 * from the platform state manager, and the command translator expands them into named bit ranges.
 * Each range whose name equals one of the listed register types is sent on that type's
 * RegisterValueChangedEvent. Ranges outside this list, such as WDT or PX, are ignored here and
 * left to their own handlers. Each command causes a full republish, with no comparison to earlier
 * values.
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
    internal class PublishInverterRegistersValuesCommandHandler : PlatformCommandHandlerBase<PublishInverterRegistersValuesCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;
        private readonly ICommandTranslator _commandTranslator;

        public PublishInverterRegistersValuesCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager, ICommandTranslator commandTranslator)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
            _commandTranslator = commandTranslator;
        }

        protected override void Handle(PublishInverterRegistersValuesCommand command)
        {
            // ToList takes the rows once into a list handed to the translator.
            var registerRows = _platformStateManager.GetCurentState().Registers.RegisterRows.ToList();

            // The whole register set is translated even though only the listed fields are used;
            // the list is materialized so translation completes before any subscriber runs.
            var bitByteRegisters = _commandTranslator.TranslateAllRegisters(registerRows).ToList();

            foreach (var reg in bitByteRegisters)
            {
                var rangeName = reg.NamedRangeName;
                // Equality on typeof(X).Name is exact and case-sensitive, so MSKRSTNUM0_INI and
                // MSKRSTNUM0_THR never collide despite their shared prefix. A range whose name
                // differs from the class name in any character is skipped without error.
                if (rangeName == typeof(SLMD).Name) PublishEvent<SLMD>(reg.Value);
                else if (rangeName == typeof(WINDSEL).Name) PublishEvent<WINDSEL>(reg.Value);
                else if (rangeName == typeof(MSKRSTNUM0_INI).Name) PublishEvent<MSKRSTNUM0_INI>(reg.Value);
                else if (rangeName == typeof(MSKRSTNUM1_INI).Name) PublishEvent<MSKRSTNUM1_INI>(reg.Value);
                else if (rangeName == typeof(MSKRST0_6).Name) PublishEvent<MSKRST0_6>(reg.Value);
                else if (rangeName == typeof(MSKRST1_6).Name) PublishEvent<MSKRST1_6>(reg.Value);
                else if (rangeName == typeof(MSKRSTNUM0_THR).Name) PublishEvent<MSKRSTNUM0_THR>(reg.Value);
                else if (rangeName == typeof(MSKRSTNUM1_THR).Name) PublishEvent<MSKRSTNUM1_THR>(reg.Value);
                else if (rangeName == typeof(MSKRSTNUM0_TWO).Name) PublishEvent<MSKRSTNUM0_TWO>(reg.Value);
                else if (rangeName == typeof(MSKRSTNUM1_TWO).Name) PublishEvent<MSKRSTNUM1_TWO>(reg.Value);
                else if (rangeName == typeof(MSKRSTNUM0_ONE).Name) PublishEvent<MSKRSTNUM0_ONE>(reg.Value);
                else if (rangeName == typeof(MSKRSTNUM1_ONE).Name) PublishEvent<MSKRSTNUM1_ONE>(reg.Value);
                else if (rangeName == typeof(FDTI).Name) PublishEvent<FDTI>(reg.Value);
                else if (rangeName == typeof(LASET_L).Name) PublishEvent<LASET_L>(reg.Value);
                else if (rangeName == typeof(LASET_H).Name) PublishEvent<LASET_H>(reg.Value);
                else if (rangeName == typeof(LASET_LIM).Name) PublishEvent<LASET_LIM>(reg.Value);
                else if (rangeName == typeof(CLSEL).Name) PublishEvent<CLSEL>(reg.Value);
                else if (rangeName == typeof(OCSEL).Name) PublishEvent<OCSEL>(reg.Value);
                else if (rangeName == typeof(CLMASK).Name) PublishEvent<CLMASK>(reg.Value);
                else if (rangeName == typeof(OCMASK).Name) PublishEvent<OCMASK>(reg.Value);
                else if (rangeName == typeof(CLDWNOFF).Name) PublishEvent<CLDWNOFF>(reg.Value);
                else if (rangeName == typeof(CLMSPD).Name) PublishEvent<CLMSPD>(reg.Value);
                else if (rangeName == typeof(SROFFT).Name) PublishEvent<SROFFT>(reg.Value);
                else if (rangeName == typeof(CRMASK).Name) PublishEvent<CRMASK>(reg.Value);
                else if (rangeName == typeof(ATSYNCOFF).Name) PublishEvent<ATSYNCOFF>(reg.Value);
                else if (rangeName == typeof(SYNCEN).Name) PublishEvent<SYNCEN>(reg.Value);
            }
        }

        /// <summary>
        /// The byte is delivered only to subscribers of RegisterValueChangedEvent closed over this
        /// T; for example, a range named SYNCEN with value 1 reaches
        /// RegisterValueChangedEvent&lt;SYNCEN&gt; subscribers as 1 and no one else.
        /// </summary>
        private void PublishEvent<T>(byte value)
        {
            _eventAggregator.GetEvent<RegisterValueChangedEvent<T>>().Publish(value);
        }
    }
}
