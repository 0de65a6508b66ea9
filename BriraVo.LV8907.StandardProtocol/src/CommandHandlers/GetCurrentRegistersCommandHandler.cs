/*
 * Answers a request for the register map. It projects every row of the cached platform state into
 * an address/data pair and publishes the sequence on the current-registers event, without touching
 * the device.
 */
namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    #region <<Using>>

    using System.Linq;
    using Common.Infrastructure;
    using Unity;
    using Platforms.LV8907.Commands;
    using Prism.Events;
    using Common.Data;
    using Common.Events;
    using Platforms.LV8907.Events;
    using Platforms.LV8907.Data;
    using Communication;

    #endregion
    class GetCurrentRegistersCommandHandler : PlatformCommandHandlerBase<GetCurrentRegistersCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public GetCurrentRegistersCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        protected override void Handle(GetCurrentRegistersCommand command)
        {
            // Select is lazy. Subscribers get a deferred sequence whose items are rebuilt from the
            // rows each time it is enumerated.
            var registerItems = _platformStateManager.GetCurentState().Registers.RegisterRows.Select(row => new RegisterItem() { Address = row.Address, Data = row.Data });
            _eventAggregator.GetEvent<CurrentRegistersEvent>().Publish(registerItems);
        }
    }
}
