/*
 * Base view model for platform tabs that tracks connection, standby and edit-mode state and calls
 * overridable hooks at set points. Init and Unload must be paired, since they subscribe and
 * unsubscribe the device online and run-state events along with whatever SubscribeEvents adds.
 * Connecting triggers UpdateValues. Edit mode drops the tab's own subscriptions, and leaving it
 * restores them, so subclasses put their refresh and event wiring in the hooks.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using BriraVo.Core.MVVM;
using Prism.Commands;
using BriraVo.Platforms.LV8907.Events;
using Prism.Events;

namespace BriraVo.Platforms.LV8907.Tabs
{
    public abstract class TabViewModelBase : ViewModelBase, ITab
    {
        private bool _isConnected;
        private bool _isStandby;
        private bool _isEditMode;

        /// <summary>
        /// Derived from IsEditMode, so the IsEditMode setter raises a change for this label too.
        /// </summary>
        public string EditModeLabel => IsEditMode ? "Cancel":"Edit mode";

        public virtual bool IsConnected
        {
            get { return _isConnected; }
            // Each of these setters raises PropertyChanged on every assignment, even when the
            // value does not change.
            set
            {
                _isConnected = value;
                OnPropertyChanged(() => IsConnected);
            }
        }

        public virtual bool IsStandby
        {
            get { return _isStandby; }
            set
            {
                _isStandby = value;
                OnPropertyChanged(() => IsStandby);
            }
        }

        public virtual bool IsEditMode
        {
            get { return _isEditMode; }
            set
            {
                _isEditMode = value;
                OnPropertyChanged(() => IsEditMode);
                OnPropertyChanged(()=> EditModeLabel);
            }
        }

        protected TabViewModelBase(IView view, IEventAggregator eventAggregator)
            : base(view)
        {
            EventAggregator = eventAggregator;

            EditModeSwitchCommand = new DelegateCommand(EditModeSwitchAction);
            UpdateCommand = new DelegateCommand(UpdateAction);
        }

        public override bool KeepAlive => false;

        public virtual void Init()
        {
            SubscribeEvents();
            EventAggregator.GetEvent<DeviceOnlineChangedEvent>().Subscribe(DeviceOnlineChangedAction);
            EventAggregator.GetEvent<DeviceEnoutStateChangedEvent>().Subscribe(DeviceEnoutStateChangedEventAction);
        }

        public virtual void Unload()
        {
            UnsubscribeEvents();
            EventAggregator.GetEvent<DeviceOnlineChangedEvent>().Unsubscribe(DeviceOnlineChangedAction);
            EventAggregator.GetEvent<DeviceEnoutStateChangedEvent>().Unsubscribe(DeviceEnoutStateChangedEventAction);
        }

        /// <summary>
        /// Public entry that runs the same handling as DeviceOnlineChangedEvent, for callers that
        /// hold the tab directly.
        /// </summary>
        public void DeviceOnlineChanged(bool isConnected)
        {
            DeviceOnlineChangedAction(isConnected);
        }

        protected virtual void DeviceOnlineChangedAction(bool isConnected)
        {
            IsConnected = isConnected;

            // A disconnect while editing forces edit mode off and restores the tab's
            // subscriptions.
            if (IsConnected)
                UpdateValues();
            else if (!isConnected && IsEditMode)
            {
                IsEditMode = false;
                SubscribeEvents();
            }
        }

        protected virtual void DeviceEnoutStateChangedEventAction(bool isRunning)
        {
            // Standby is the inverse of the run state: isRunning false sets IsStandby true.
            IsStandby = !isRunning;
        }

        public ICommand EditModeSwitchCommand { get; private set; }
        public ICommand UpdateCommand { get; private set; }

        /// <summary>
        /// SubscribeEvents is called from Init and again each time edit mode is left, so an
        /// override can run more than once per Init.
        /// </summary>
        protected virtual void SubscribeEvents()
        {
        }

        protected virtual void UnsubscribeEvents()
        {

        }

        protected virtual void UpdateValues()
        {
        }

        /// <summary>
        /// Leaves edit mode and resubscribes without calling UpdateValues, unlike DisableEditMode,
        /// which also refreshes.
        /// </summary>
        protected virtual void UpdateAction()
        {
            IsEditMode = false;
            SubscribeEvents();
        }

        protected virtual void DisableEditMode()
        {
            IsEditMode = false;
            SubscribeEvents();
            UpdateValues();
        }

        /// <summary>
        /// When IsEditMode is already true it only drops the subscriptions; otherwise it runs
        /// DisableEditMode, which clears edit mode, resubscribes and refreshes.
        /// </summary>
        private void EditModeSwitchAction()
        {
            if (IsEditMode)
                UnsubscribeEvents();
            else
            {
                DisableEditMode();
            }
        }
    }
}
