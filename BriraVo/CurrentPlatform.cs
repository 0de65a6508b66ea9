using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Common.Exceptions;
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using Prism.Events;
using Unity;

namespace BriraVo
{
    /// <summary>
    /// Talks to the board through the protocol that the chosen profile names. Commands sent while
    /// no protocol is initialized are dropped; a value that does not fit the register map is
    /// reported in the console and nothing is written.
    /// </summary>
    public class CurrentPlatform : ICurrentPlatform
    {
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private IProtocol _protocol;

        public CurrentPlatform(IUnityContainer container, IEventAggregator eventAggregator)
        {
            _container = container;
            _eventAggregator = eventAggregator;
        }

        public void Initialize()
        {
            var protocolId = _container.Resolve<IPlatformConfiguration>().Subplatform.ProtocolId;
            if (protocolId == null || !_container.IsRegistered<IProtocol>(protocolId))
            {
                _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("Choose a board profile first", LogEventStatus.Error));
                return;
            }

            _protocol = _container.Resolve<IProtocol>(protocolId);
            _protocol.Initialize();
        }

        public void Uninitialize()
        {
            var protocol = _protocol;
            _protocol = null;
            protocol?.Uninitialize();
        }

        public void Send(IPlatformCommand command)
        {
            try
            {
                _protocol?.Send(command);
            }
            catch (InvalidRegisterConfigurationException e)
            {
                _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData(e.Message, LogEventStatus.Error));
            }
        }
    }
}
