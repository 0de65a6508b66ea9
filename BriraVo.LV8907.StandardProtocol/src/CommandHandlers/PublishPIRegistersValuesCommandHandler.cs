/*
 * Republishes only the PX, PG, IX and IG ranges from the current register state, each on its own
 * RegisterValueChangedEvent<T>; every other translated range is ignored.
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
    internal class PublishPIRegistersValuesCommandHandler : PlatformCommandHandlerBase<PublishPIRegistersValuesCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;
        private readonly ICommandTranslator _commandTranslator;

        public PublishPIRegistersValuesCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager, ICommandTranslator commandTranslator)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
            _commandTranslator = commandTranslator;
        }

        /// <summary>
        /// Nothing in the command is read; it is only a trigger.
        /// </summary>
        protected override void Handle(PublishPIRegistersValuesCommand command)
        {
            // The full row set is copied into a list and translated, even though only four ranges
            // are published.
            var registerRows = _platformStateManager.GetCurentState().Registers.RegisterRows.ToList();

            var bitByteRegisters = _commandTranslator.TranslateAllRegisters(registerRows).ToList();

            foreach (var reg in bitByteRegisters)
            {
                var rangeName = reg.NamedRangeName;
                // This is an exact, case-sensitive match against the class name. The same four
                // types are also published by
                // PublishPWMFGTTranslationRegistersValuesCommandHandler, so subscribers may
                // receive them from either command.
                if (rangeName == typeof(PX).Name) PublishEvent<PX>(reg.Value);
                else if (rangeName == typeof(PG).Name) PublishEvent<PG>(reg.Value);
                else if (rangeName == typeof(IX).Name) PublishEvent<IX>(reg.Value);
                else if (rangeName == typeof(IG).Name) PublishEvent<IG>(reg.Value);
            }
        }

        /// <summary>
        /// Sends the raw byte of the matched range to that type's event only.
        /// </summary>
        private void PublishEvent<T>(byte value)
        {
            _eventAggregator.GetEvent<RegisterValueChangedEvent<T>>().Publish(value);
        }
    }
}
