/*
 * Drives a single run/standby switch for the device's enout state and tracks whether the device is
 * connected. Init asks the current platform to publish the present enout state and subscribes to
 * online and enout-state events. Each enout event updates IsRunning, which changes the switch
 * label, and writes a log entry. The command sends StandbyCommand or RunCommand based on the last
 * reported state, so both label and command follow device events rather than local clicks.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Prism.Commands;
using Prism.Events;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Common.Infrastructure;
using BriraVo.Core.MVVM;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Events;

namespace BriraVo.Platforms.LV8907.CommonWindows.ENPin
{
    public class ENPinViewModel : ViewModelBase
    {
        #region Private fields

        private readonly ICurrentPlatform _currentPlatform;
        private bool _isConnected;
        private bool _isRunning;

        #endregion

        #region Properties

        public bool IsConnected
        {
            get { return _isConnected; }
            private set
            {
                _isConnected = value; 
                OnPropertyChanged(()=>IsConnected);
            }
        }
        private bool IsRunning
        {
            get { return _isRunning; }
            set 
            { 
                _isRunning = value;
                // IsRunning is private, so only SwitchLabel is announced to the view.
                OnPropertyChanged(()=>SwitchLabel);
            }
        }

        public string SwitchLabel
        {
            // The label names the action the switch will take: while running it offers "Standby",
            // otherwise "Run".
            get { return IsRunning ? "Standby" : "Run"; }
        }

        #endregion
        #region Constructor
        public ENPinViewModel(ENPinView view,
            ICurrentPlatform currentPlatform, IEventAggregator eventAggregator)
            : base(view)
        {
            _currentPlatform = currentPlatform;
            EventAggregator = eventAggregator;

            SwitchEnableCommand = new DelegateCommand(SwitchEnableAction);

            Init();
        }
        

        #endregion

        public void Init()
        {
            // Requesting the current state lets the label start from the device's reported state
            // instead of the default false.
            _currentPlatform.Send(new PublishCurrentEnoutStateEventCommand());
            EventAggregator.GetEvent<DeviceOnlineChangedEvent>().Subscribe(DeviceOnlineChangedAction);
            EventAggregator.GetEvent<DeviceEnoutStateChangedEvent>().Subscribe(DeviceEnoutStateChangedEventAction);
        }

        private void DeviceEnoutStateChangedEventAction(bool isRunning)
        {
            IsRunning = isRunning;
            EventAggregator.GetEvent<LogEvent>().Publish(new LogEventData( string.Format("Device enout state: '{0}'", isRunning ? "Running" : "Standby"),
                LogEventStatus.Common));
        }

        private void DeviceOnlineChangedAction(bool isOnline)
        {
            IsConnected = isOnline;
        }

        public ICommand SwitchEnableCommand { get; private set; }

        public override string Header
        {
            get { return string.Empty;}
        }

        /// <summary>
        /// IsRunning is not changed here; it only flips when the device reports its new enout state
        /// through the event.
        /// </summary>
        private void SwitchEnableAction()
        {
            if (IsRunning)
                _currentPlatform.Send(new StandbyCommand());
            else
                _currentPlatform.Send(new RunCommand());
        }
    }
}
