/*
 * Reads whether the device's current Enout state is Running and publishes that as a boolean
 * DeviceEnoutStateChangedEvent through the Prism event aggregator.
 */
using BriraVo.Common.Infrastructure;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;

using Prism.Events;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    internal class PublishCurrentEnoutStateEventCommandHandler : PlatformCommandHandlerBase<PublishCurrentEnoutStateEventCommand>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPlatformStateManager _platformStateManager;

        public PublishCurrentEnoutStateEventCommandHandler(IEventAggregator eventAggregator, IPlatformStateManager platformStateManager)
        {
            _eventAggregator = eventAggregator;
            _platformStateManager = platformStateManager;
        }

        /// <summary>
        /// Nothing in the command is read; it only triggers the publish.
        /// </summary>
        protected override void Handle(PublishCurrentEnoutStateEventCommand command)
        {
            // Every EnoutState other than Running yields false, so subscribers see only on or off;
            // the state is read anew on each command rather than cached.
            var isOn = _platformStateManager.GetCurentState().State == Enums.Communication.EnoutState.Running;
            _eventAggregator.GetEvent<DeviceEnoutStateChangedEvent>().Publish(isOn);
        }

        private void PublishEvent<T>(byte value)
        {
            _eventAggregator.GetEvent<RegisterValueChangedEvent<T>>().Publish(value);
        }
    }
}
