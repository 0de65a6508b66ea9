/*
 * Translates every current register row into named-range values and publishes each startup-related
 * one on the RegisterValueChangedEvent typed by its register class. The switch compares each
 * NamedRangeName with nameof of thirteen register types. Any name not listed is skipped without
 * error. Every entry is handled in the order the translator returned it, so a name that appears
 * twice is published twice, and the later value arrives last.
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
    internal class PublishStartupRegistersValuesCommandHandler : PlatformCommandHandlerBase<PublishStartupRegistersValuesCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;
        private readonly ICommandTranslator _commandTranslator;
        public PublishStartupRegistersValuesCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager, ICommandTranslator commandTranslator)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
            _commandTranslator = commandTranslator;
        }

        protected override void Handle(PublishStartupRegistersValuesCommand command)
        {
            var rows = _platformStateManager.GetCurentState().Registers.RegisterRows.ToList();
            // The list is built once, so the translator's sequence is enumerated only one time.
            var namedRangeValues = _commandTranslator.TranslateAllRegisters(rows).ToList();
            
            foreach (var e in namedRangeValues)
            {
                // nameof gives the bare class name, for example "SSTT". The cases therefore work
                // only while the translator's range names match the class names exactly, with the
                // same letter case.
                switch (e.NamedRangeName)
                {
                    case nameof(SSTT):
                        PublishEvent<SSTT>(e.Value);
                        break;
                    case nameof(STOSC):
                        PublishEvent<STOSC>(e.Value);
                        break;
                    case nameof(DDUTYSEL):
                        PublishEvent<DDUTYSEL>(e.Value);
                        break;
                    case nameof(USTEPSEL):
                        PublishEvent<USTEPSEL>(e.Value);
                        break;
                    case nameof(DSTEPSEL):
                        PublishEvent<DSTEPSEL>(e.Value);
                        break;
                    case nameof(STSYNCEN):
                        PublishEvent<STSYNCEN>(e.Value);
                        break;
                    case nameof(INIODUTYMD):
                        PublishEvent<INIODUTYMD>(e.Value);
                        break;
                    case nameof(INITAGMD):
                        PublishEvent<INITAGMD>(e.Value);
                        break;
                    case nameof(CLREFEN_ROT):
                        PublishEvent<CLREFEN_ROT>(e.Value);
                        break;
                    case nameof(CLREFEN_STOP):
                        PublishEvent<CLREFEN_STOP>(e.Value);
                        break;
                    case nameof(PDTC):
                        PublishEvent<PDTC>(e.Value);
                        break;
                    case nameof(PDTSEL):
                        PublishEvent<PDTSEL>(e.Value);
                        break;
                    case nameof(FRREN):
                        PublishEvent<FRREN>(e.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// T only selects which generic event instance to use. Subscribers receive just the raw
        /// byte value and no type information.
        /// </summary>
        private void PublishEvent<T>(byte value)
        {
            _eventAggregator.GetEvent<RegisterValueChangedEvent<T>>().Publish(value);
        }
    }
}
