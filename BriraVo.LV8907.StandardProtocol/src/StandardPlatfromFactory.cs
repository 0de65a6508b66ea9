/*
 * Opens the serial port named in the configuration and builds one chain of communication objects
 * on it: a command sender feeds a state manager, which the translator and the device event
 * aggregator both use. Each type that TypesHelper reports as implementing IPlatformCommandHandler
 * is then resolved through Unity and handed those same three instances, so the handlers and the
 * protocol share one port and one state. The derived factory adds nothing to this constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Unity.Resolution;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Helpers;
using BriraVo.LV8907.StandardProtocol.Infrastructure;
using Prism.Events;

namespace BriraVo.LV8907.StandardProtocol
{
    internal abstract class PlatfromFactoryBase
    {
        private readonly IUnityContainer _unityContainer;

        protected PlatfromFactoryBase(IPlatformConfiguration platformConfiguration, IEventAggregator eventAggregator, IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
            PlatformConfiguration = platformConfiguration;

            try
            {
                // If opening the port raises UnauthorizedAccessException, it is logged and
                // rethrown, so construction fails and nothing below runs.
                SerialPortInterface = new SerialPortInterface(new SerialSettings(PlatformConfiguration.PortName, PlatformConfiguration.Subplatform.MotorParameters.Timeouts));
            }
            catch (UnauthorizedAccessException)
            {
                eventAggregator.GetEvent<LogEvent>()
                    .Publish(new LogEventData("Unauthorized access.", LogEventStatus.Error));
                throw;
            }

            // Each object takes the one built before it, so the state manager must exist before
            // the translator and the aggregator are created.
            var commandSender = new CommandSender(SerialPortInterface);
            PlatformStateManager = new PlatformStateManager(commandSender);
            CommandTranslator = new CommandTranslator(platformConfiguration, PlatformStateManager);
            DeviceEventAggregator = new DeviceEventAggregator(PlatformStateManager, CommandTranslator, eventAggregator);

            
            // Without these overrides, Unity would resolve these three interfaces on its own, and
            // handlers could get objects other than the ones wired to this port.
            var overrides = new ResolverOverride[] { new DependencyOverride<IPlatformStateManager>(PlatformStateManager),
                new DependencyOverride<ICommandTranslator>(CommandTranslator),
                new DependencyOverride<IDeviceEventAggregator>(DeviceEventAggregator) };

            // ToList resolves each handler once, here; later lookups in Handlers reuse these
            // instances rather than resolving again.
            Handlers = RetrieveCommandHandlerTypes().Select(t => (IPlatformCommandHandler)_unityContainer.Resolve(t, overrides)).ToList();
        }


        public IPlatformConfiguration PlatformConfiguration { get; protected set; }
        public ISerialPortInterface SerialPortInterface { get; protected set; }
        public IPlatformStateManager PlatformStateManager { get; protected set; }
        public ICommandTranslator CommandTranslator { get; protected set; }
        public IDeviceEventAggregator DeviceEventAggregator { get; protected set; }
        public IEnumerable<IPlatformCommandHandler> Handlers { get; protected set; }

        private IEnumerable<Type> RetrieveCommandHandlerTypes()
        {
            return TypesHelper.TypesImplementingInterfaceFromCallingAssembly(typeof(IPlatformCommandHandler));
        }
    }

    internal class StandardPlatfromFactory : PlatfromFactoryBase
    {
        public StandardPlatfromFactory(IPlatformConfiguration platformConfiguration, IEventAggregator eventAggregator, IUnityContainer unityContainer) 
            : base(platformConfiguration, eventAggregator, unityContainer)
        {
        }
    }
}
