/*
 * Lists the serial ports, lets the user pick one and toggles the device connection. The
 * constructor stores the services, builds the two commands, sets EventAggregator and then calls
 * Init. Init fills the port list, shows "Disconnected" and subscribes to DeviceOnlineChangedEvent.
 * Choosing a port writes its name into the shared configuration, and SetConnectionStatus reads
 * that name back for the status text. The connect command only calls Initialize or Uninitialize on
 * the platform. IsConnected changes later, when the online event arrives.
 */
namespace BriraVo.Platforms.LV8907.CommonWindows.PortSettings
{
    using System;
    using System.Windows.Input;

    using Core.COMPort;
    using Core.MVVM;

    using Common.Events;
    using Common.Data;
    using Common.Infrastructure;
    using Common.Interfaces;

    using Events;

    using Prism.Commands;
    using Prism.Events;
    using System.Collections.ObjectModel;
    using System.Linq;


    public class PortSettingsViewModel : ViewModelBase
    {
        private readonly IPlatformConfiguration _configuration;
        private readonly ICOMPortProvider _comPortProvider;
        private readonly ICurrentPlatform _currentPlatform;
        private COMPortItem _selectedPort;
        private bool _isConnected;
        private string _connectedStatus;

        public string SwitchConnectedLabel
        {
            get { return IsConnected ? "Disconnect" : "Connect"; }
        }
        public ObservableCollection<COMPortItem> Ports { get; private set; }

        public bool IsConnected
        {
            get { return _isConnected; }
            private set
            {
                _isConnected = value;
                OnPropertyChanged(() => IsConnected);
                // SwitchConnectedLabel is computed from IsConnected and has no setter, so it is
                // raised here to keep the button text in step with the state.
                OnPropertyChanged(() => SwitchConnectedLabel);
            }
        }

        public string ConnectedStatus
        {
            get { return _connectedStatus; }
            private set
            {
                _connectedStatus = value;
                OnPropertyChanged(() => ConnectedStatus);
            }
        }

        public COMPortItem SelectedPort
        {
            get
            {
                return _selectedPort;
            }

            set
            {
                _selectedPort = value;
                // A null selection leaves the last PortName in the shared configuration unchanged.
                if (value != null)
                    _configuration.PortName = value.Name;
                OnPropertyChanged(() => SelectedPort);
            }
        }

        public PortSettingsViewModel(PortSettingsView view,
                                     IEventAggregator eventAggregator,
                                     IPlatformConfiguration configuration,
                                     ICOMPortProvider comPortProvider,
                                     ICurrentPlatform currentPlatform)
            : base(view)
        {
            _configuration = configuration;
            _comPortProvider = comPortProvider;
            _currentPlatform = currentPlatform;

            Ports = new ObservableCollection<COMPortItem>();
            SwitchConnectedCommand = new DelegateCommand(SwitchConnectedAction);
            RefreshCommand = new DelegateCommand(RefreshAction);

            // This must be set before Init, because Init subscribes through it.
            EventAggregator = eventAggregator;

            Init();
        }

        public ICommand SwitchConnectedCommand { get; private set; }
        public ICommand RefreshCommand { get; private set; }

        public override string Header
        {
            get { return "Port settings"; }
        }

        public void Init()
        {
            RefreshAction();
            // Setting default value
            SetConnectionStatus(false);
            EventAggregator.GetEvent<DeviceOnlineChangedEvent>().Subscribe(DeviceOnlineChangedAction);
        }

        private void DeviceOnlineChangedAction(bool isConnected)
        {
            // This handler is the only place that sets IsConnected, so the flag follows what the
            // device reports rather than what was requested.
            IsConnected = isConnected;
            SetConnectionStatus(isConnected);
            EventAggregator.GetEvent<LogEvent>().Publish(new LogEventData(string.Format("Device online status changed to '{0}'", isConnected ? "Online" : "Offline"), LogEventStatus.Talk));
        }

        private void SetConnectionStatus(bool isConnected)
        {
            // With PortName "COM3" the text is "Connected (COM3)". The name comes from the
            // configuration, so it is whatever SelectedPort last wrote there.
            ConnectedStatus = isConnected ? string.Format("Connected ({0})", _configuration.PortName) : "Disconnected";
        }

        private void SwitchConnectedAction()
        {
            // The branch follows the last reported state. Pressing again before the event arrives
            // repeats the same call.
            if (IsConnected)
            {
                EventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("Disconnection command sent", LogEventStatus.Info));
                _currentPlatform.Uninitialize();
            }
            else
            {
                EventAggregator.GetEvent<LogEvent>().Publish(new LogEventData("Connection command sent", LogEventStatus.Info));
                _currentPlatform.Initialize();
            }
        }

        private void RefreshAction()
        {
            // The name is kept before the list is cleared, because the new items from the provider
            // are matched by name, not by reference.
            string selected = null;

            if (SelectedPort != null)
                selected = SelectedPort.Name;

            Ports.Clear();
            Ports.AddRange(_comPortProvider.GetCOMPorts());

            // With no previous selection it picks the first port whose description mentions
            // "arduino"; otherwise it picks the port of the old name again, case-insensitively.
            var port = string.IsNullOrEmpty(selected)
                ? Ports.FirstOrDefault(e => e.Description.ToLower().Contains("arduino"))
                : Ports.FirstOrDefault(e => string.Equals(e.Name, selected, StringComparison.OrdinalIgnoreCase));

            // If nothing matches, SelectedPort keeps its old item even though that item is no
            // longer in Ports.
            if (port != null)
                SelectedPort = port;
        }
    }
}
