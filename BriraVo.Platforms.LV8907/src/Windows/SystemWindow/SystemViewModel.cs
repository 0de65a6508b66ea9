/*
 * View model for the Demo tab. It holds the demo interval, duty step and start delay chosen in the
 * view, and DemoCommand toggles the demo on the device. Starting sends StartDemoCommand with the
 * three selections cast to int, and stopping sends StopDemoCommand. IsDemoRunning changes after
 * each send and returns to false on every connectivity change, and SwitchLabel follows it.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Tabs;
using Prism.Commands;
using Prism.Events;

namespace BriraVo.Platforms.LV8907.Windows.SystemWindow
{
    public class SystemViewModel : TabViewModelBase
    {
        /// <summary>
        /// Every command this view model issues goes through this object's Send.
        /// </summary>
        private readonly ICurrentPlatform _currentPlatform;
        private byte _duty_regRegister;
        private bool _isDemoRunning;
        private DemoTimer _demoSpeed;
        private DemoRamp _demoDutyStep;
        private DemoStartDelay _demoStartDelay;

        public byte DUTY_regRegister
        {
            get { return _duty_regRegister; }
            set
            {
                _duty_regRegister = value;
                OnPropertyChanged(() => DUTY_regRegister);
            }
        }

        public bool IsDemoRunning
        {
            get { return _isDemoRunning; }
            set
            {
                _isDemoRunning = value;
                // SwitchLabel is computed from IsDemoRunning, so its change is raised here as
                // well; without it the button text would stay stale.
                OnPropertyChanged(() => SwitchLabel);
                OnPropertyChanged(() => IsDemoRunning);
            }
        }

        public string SwitchLabel
        {
            get { return IsDemoRunning ? "STOP DEMO" : "START DEMO"; }
        }

        public DemoTimer DemoSpeed
        {
            get { return _demoSpeed; }
            set
            {
                _demoSpeed = value;
                OnPropertyChanged(() => DemoSpeed);
            }
        }

        public DemoRamp DemoDutyStep
        {
            get { return _demoDutyStep; }
            set
            {
                _demoDutyStep = value;
                OnPropertyChanged(() => DemoDutyStep);
            }
        }

        public DemoStartDelay DemoStartDelay
        {
            get { return _demoStartDelay; }
            set
            {
                _demoStartDelay = value;
                OnPropertyChanged(() => DemoStartDelay);
            }
        }

        public SystemViewModel(SystemView view, IEventAggregator eventAggregator, ICurrentPlatform currentPlatform)
            : base(view, eventAggregator)
        {
            _currentPlatform = currentPlatform;

            // Setting the property rather than the field also raises SwitchLabel, so the view
            // starts with START DEMO.
            IsDemoRunning = false;

            ChangeRegisterCommand = new DelegateCommand<Enum>(ChangeRegisterAction);
            DemoCommand = new DelegateCommand(DemoAction);

            Init();
        }

        public ICommand ChangeRegisterCommand { get; private set; }

        private void ChangeRegisterAction(Enum obj)
        {
        }

        public ICommand DemoCommand { get; private set; }

        private void DemoAction()
        {
            // The flag flips only after Send returns; if Send throws, the next line never runs and
            // the flag keeps its old value.
            if (IsDemoRunning)
            {
                _currentPlatform.Send(new StopDemoCommand());
                IsDemoRunning = false;
            }
            else
            {
                // The casts pass the explicit enum values, so DemoTimer.INTVL2, DemoRamp.d16 and
                // DemoStartDelay.STDLY1 become 2, 2 and 1.
                _currentPlatform.Send(new StartDemoCommand((int)DemoSpeed, (int)DemoDutyStep, (int)DemoStartDelay));
                IsDemoRunning = true;
            }
        }

        protected override void UpdateAction()
        {
            base.UpdateAction();
        }

        protected override void DeviceOnlineChangedAction(bool isConnected)
        {
            base.DeviceOnlineChangedAction(isConnected);

            // On connect, it asks the platform to publish the system register values and the
            // current Enout state.
            if (isConnected)
            {
                _currentPlatform.Send(new PublishSystemRegistersValuesCommand());
                _currentPlatform.Send(new PublishCurrentEnoutStateEventCommand());
            }

            // This runs on disconnect as well as connect, so after any connection change the label
            // reads START DEMO.
            IsDemoRunning = false;
        }

        protected override void SubscribeEvents()
        {
        }

        private void RegisterValueChanged<T>(byte value)
        {
        }

        public override string Header
        {
            // Fixed caption for this tab.
            get { return "Demo"; }
        }

        protected override void UnsubscribeEvents()
        {
        }
    }
}
