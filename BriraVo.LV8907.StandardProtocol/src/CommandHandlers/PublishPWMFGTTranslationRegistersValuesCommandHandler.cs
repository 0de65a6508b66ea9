/*
 * Publishes this handler's listed register fields from the current device state in two forms.
 * First, the speed bytes held in RegisterTagl and RegisterTagh are wrapped in TAG_LData and
 * TAG_HData and sent on their dedicated change events. Then the translated register ranges are
 * scanned, and each listed field, including TAG_L and TAG_H again, goes out on its
 * RegisterValueChangedEvent<T>. Subscribers to the dedicated events therefore hear the tag values
 * before any per-field event fires.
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
    internal class PublishPWMFGTTranslationRegistersValuesCommandHandler : PlatformCommandHandlerBase<PublishPWMFGTTranslationRegistersValuesCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;
        private readonly ICommandTranslator _commandTranslator;

        public PublishPWMFGTTranslationRegistersValuesCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager, ICommandTranslator commandTranslator)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
            _commandTranslator = commandTranslator;
        }

        protected override void Handle(PublishPWMFGTTranslationRegistersValuesCommand command)
        {
            var registerRows = _platformStateManager.GetCurentState().Registers.RegisterRows.ToList();

            var bitByteRegisters = _commandTranslator.TranslateAllRegisters(registerRows).ToList();

            // The tag value comes from the state's RegisterTagl.SpeedL, not from the translated
            // ranges, so it reaches subscribers even if the translator yields no TAG_L range.
            var tagL = new TAG_LData { TagL = _platformStateManager.GetCurentState().RegisterTagl.SpeedL };
            _eventAggregator.GetEvent<TAG_LChangedEvent>().Publish(tagL);

            // The high byte follows the same pattern; both dedicated events are published before
            // the loop below starts.
            var tagH = new TAG_HData { TagH = _platformStateManager.GetCurentState().RegisterTagh.SpeedH };
            _eventAggregator.GetEvent<TAG_HChangedEvent>().Publish(tagH);

            foreach (var reg in bitByteRegisters)
            {
                var rangeName = reg.NamedRangeName;
                // This is an exact, case-sensitive class-name match. PX, PG, IX and IG also appear
                // in the PI handler's list, so this command republishes them too, and a name
                // outside the list is skipped.
                if (rangeName == typeof(TAG_L).Name) PublishEvent<TAG_L>(reg.Value);
                else if (rangeName == typeof(TAG_H).Name) PublishEvent<TAG_H>(reg.Value);
                else if (rangeName == typeof(DUTY_L).Name) PublishEvent<DUTY_L>(reg.Value);
                else if (rangeName == typeof(DUTY_H).Name) PublishEvent<DUTY_H>(reg.Value);
                else if (rangeName == typeof(DWNSET).Name) PublishEvent<DWNSET>(reg.Value);
                else if (rangeName == typeof(PX).Name) PublishEvent<PX>(reg.Value);
                else if (rangeName == typeof(PG).Name) PublishEvent<PG>(reg.Value);
                else if (rangeName == typeof(IX).Name) PublishEvent<IX>(reg.Value);
                else if (rangeName == typeof(IG).Name) PublishEvent<IG>(reg.Value);
                else if (rangeName == typeof(TX).Name) PublishEvent<TX>(reg.Value);
                else if (rangeName == typeof(TG).Name) PublishEvent<TG>(reg.Value);
                else if (rangeName == typeof(SPCFG).Name) PublishEvent<SPCFG>(reg.Value);
                else if (rangeName == typeof(FGSTBLMD).Name) PublishEvent<FGSTBLMD>(reg.Value);
                else if (rangeName == typeof(FGOF).Name) PublishEvent<FGOF>(reg.Value);
                else if (rangeName == typeof(FLSEL).Name) PublishEvent<FLSEL>(reg.Value);
                else if (rangeName == typeof(ZPSEL).Name) PublishEvent<ZPSEL>(reg.Value);
                else if (rangeName == typeof(SCEN).Name) PublishEvent<SCEN>(reg.Value);
            }
        }

        /// <summary>
        /// Each T closes a separate event type, so TAG_L here travels on
        /// RegisterValueChangedEvent&lt;TAG_L&gt;, distinct from TAG_LChangedEvent above.
        /// </summary>
        private void PublishEvent<T>(byte value)
        {
            _eventAggregator.GetEvent<RegisterValueChangedEvent<T>>().Publish(value);
        }
    }
}
