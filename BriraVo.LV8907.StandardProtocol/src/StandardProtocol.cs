/*
 * Runs a device connection through its life. Initialize resolves the factory that opens the port,
 * readies the device, reads each configured register once and starts the background polling loop.
 * A device-offline event, or any failure during that start-up, runs Uninitialize, which closes the
 * port, drops event subscriptions, announces the device offline, clears stored state and stops
 * polling. Send routes each command object to the handler built for its runtime type.
 */
using System.Linq;
using Unity;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Common.Infrastructure;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;
using BriraVo.LV8907.StandardProtocol.Infrastructure;
using Prism.Events;
using System;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.Platforms.LV8907.Events;

namespace BriraVo.LV8907.StandardProtocol
{
    public class StandardProtocol : IProtocol
    {
        private readonly IUnityContainer _unityContainer;
        private readonly IEventAggregator _eventAggregator;
        private QueryLooper _queryLooper;

        private StandardPlatfromFactory _platfromFactory;

        public static string ProtocolId
        {
            get { return "972EAE8C-BD51-4D5F-ABD7-A0833CB40370"; }
        }

        public static string Name
        {
            get { return "Standard protocol"; }
        }

        string IProtocol.Id
        {
            get { return ProtocolId; }
        }

        string IProtocol.Name
        {
            get { return Name; }
        }

        public StandardProtocol(IUnityContainer unityContainer, IEventAggregator eventAggregator)
        {
            _unityContainer = unityContainer;
            _eventAggregator = eventAggregator;
        }

        public void Initialize()
        {
            try
            {
                // A failed resolve is logged and Initialize returns with no looper, so Start and
                // Stop stay no-ops.
                _platfromFactory = _unityContainer.Resolve<StandardPlatfromFactory>();
            }
            catch (ResolutionFailedException)
            {
                _eventAggregator.GetEvent<LogEvent>()
                    .Publish(new LogEventData("Connection error. Check your device and try again.", LogEventStatus.Error));
                return;
            }
            _platfromFactory.DeviceEventAggregator.InitializeEvents();

            // Subscribed before any command is sent, so an offline report raised by the start-up
            // commands also reaches the handler below.
            _platfromFactory.PlatformStateManager.OnDeviceOnline += PlatformStateManagerOnDeviceOnline;
            try
            {
                _platfromFactory.PlatformStateManager.Idle();
                _platfromFactory.PlatformStateManager.Spi(SpiState.Active);

                var registers = _platfromFactory.PlatformConfiguration.Subplatform.Registers;
                // Each register listed in the configuration is read once before polling starts;
                // the looper later re-reads the rows held in the current state.
                foreach (var register in registers)
                    _platfromFactory.PlatformStateManager.RegisterRead(register.Address);

                _queryLooper = new QueryLooper(_platfromFactory.PlatformStateManager);
                Start();
            }
            catch
            {
                // Any exception from the start-up commands or from starting the looper gets the
                // same message as a failed resolve, then the connection is torn down.
                _eventAggregator.GetEvent<LogEvent>()
                    .Publish(new LogEventData("Connection error. Check your device and try again.", LogEventStatus.Error));
                Uninitialize();
            }
        }

        private void PlatformStateManagerOnDeviceOnline(object sender, CommandEventArgs<bool> commandEventArgs)
        {
            // Only false, the device going offline, tears the connection down; coming online needs
            // no action here.
            if (!commandEventArgs.Data)
                Uninitialize();
        }

        public void Uninitialize()
        {
            _platfromFactory.SerialPortInterface.Dispose();
            _platfromFactory.PlatformStateManager.OnDeviceOnline -= PlatformStateManagerOnDeviceOnline;
            _platfromFactory.DeviceEventAggregator.UnsubscribeEvents();
            _eventAggregator.GetEvent<DeviceOnlineChangedEvent>().Publish(false);
            _platfromFactory.PlatformStateManager.ResetStorage();
            // Stop blocks until the polling loop has finished, except when called from that loop's
            // own thread.
            Stop();
        }

        public void Start()
        {
            if(_queryLooper != null)
                _queryLooper.Start();
        }

        public void Stop()
        {
            if (_queryLooper != null)
                _queryLooper.Stop();
        }

        public void Send(IPlatformCommand platformCommand)
        {
            // For a command of runtime type T, this builds IPlatformCommandHandler<T>; Single
            // throws InvalidOperationException when no handler, or more than one, implements it.
            var handlerGenericType = typeof(IPlatformCommandHandler<>).MakeGenericType(platformCommand.GetType());
            var handler = _platfromFactory.Handlers.Single(handlerGenericType.IsInstanceOfType);
            handler.Handle(platformCommand);
        }


    }
}
