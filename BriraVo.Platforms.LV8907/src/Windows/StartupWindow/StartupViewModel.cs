/*
 * Keeps the Start-up tab's copy of thirteen device registers in step with the platform in both
 * directions. Incoming RegisterValueChangedEvent messages, one subscription per register type, go
 * through RegisterValueChanged<T> into the matching property, whose setter raises PropertyChanged
 * for the bound view. Going the other way, UpdateAction packs the current property values into a
 * list of TypedRegister entries and sends them as one group command, while UpdateValues sends a
 * PublishStartupRegistersValuesCommand and sets no property itself. Every outgoing request,
 * including the NVM and MCU write commands exposed to the view, is sent through the injected
 * ICurrentPlatform.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Prism.Commands;
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;
using BriraVo.Platforms.LV8907.Tabs;
using Prism.Events;

namespace BriraVo.Platforms.LV8907.Windows.StartupWindow
{
    /// <summary>
    /// Overrides the tab base hooks for event subscription, value update and device state. Each
    /// register is held in a field behind a notifying property.
    /// </summary>
    public class StartupViewModel : TabViewModelBase
    {
        #region Dependencies

        /// <summary>
        /// Sole outlet for every command this tab sends: group writes, publish requests and the NVM
        /// and MCU writes.
        /// </summary>
        private readonly ICurrentPlatform _currentPlatform;

        #endregion

        #region Fields

        /// <summary>
        /// SSTT and STOSC are kept as plain bytes; the other eleven registers use enum types and
        /// are cast to and from byte only in RegisterValueChanged&lt;T&gt; and
        /// CreateRegistersCollection.
        /// </summary>
        private byte _ssttRegister;
        private byte _stoscRegister;
        private DDUTYSEL _ddutyselRegister;
        private USTEPSEL _ustepselRegister;
        private DSTEPSEL _dstepselRegister;
        private STSYNCEN _stsyncenRegister;
        private INIODUTYMD _iniodutymdRegister;
        private INITAGMD _initagmdRegister;
        private CLREFEN_ROT _clrefen_rotRegister;
        private CLREFEN_STOP _clrefen_stopRegister;
        private PDTC _pdtcRegister;
        private PDTSEL _pdtselRegister;
        private FRREN _frrenRegister;
        private Boolean _isDemoRunning;

        #endregion

        #region Properties

        /// <summary>
        /// The setter stores the value and raises PropertyChanged even when the value is unchanged;
        /// every register property below follows the same pattern.
        /// </summary>
        public byte SSTTRegister
        {
            get { return _ssttRegister; }
            set
            {
                _ssttRegister = value;
                OnPropertyChanged(() => SSTTRegister);
            }
        }

        public byte STOSCRegister
        {
            get { return _stoscRegister; }
            set
            {
                _stoscRegister = value;
                OnPropertyChanged(() => STOSCRegister);
            }
        }

        public DDUTYSEL DDUTYSELRegister
        {
            get { return _ddutyselRegister; }
            set
            {
                _ddutyselRegister = value;
                OnPropertyChanged(() => DDUTYSELRegister);
            }
        }

        public USTEPSEL USTEPSELRegister
        {
            get { return _ustepselRegister; }
            set
            {
                _ustepselRegister = value;
                OnPropertyChanged(() => USTEPSELRegister);
            }
        }

        public DSTEPSEL DSTEPSELRegister
        {
            get { return _dstepselRegister; }
            set
            {
                _dstepselRegister = value;
                OnPropertyChanged(() => DSTEPSELRegister);
            }
        }

        public STSYNCEN STSYNCENRegister
        {
            get { return _stsyncenRegister; }
            set
            {
                _stsyncenRegister = value;
                OnPropertyChanged(() => STSYNCENRegister);
            }
        }

        public INIODUTYMD INIODUTYMDRegister
        {
            get { return _iniodutymdRegister; }
            set
            {
                _iniodutymdRegister = value;
                OnPropertyChanged(() => INIODUTYMDRegister);
            }
        }

        public INITAGMD INITAGMDRegister
        {
            get { return _initagmdRegister; }
            set
            {
                _initagmdRegister = value;
                OnPropertyChanged(() => INITAGMDRegister);
            }
        }

        public CLREFEN_ROT CLREFEN_ROTRegister
        {
            get { return _clrefen_rotRegister; }
            set
            {
                _clrefen_rotRegister = value;
                OnPropertyChanged(() => CLREFEN_ROTRegister);
            }
        }

        public CLREFEN_STOP CLREFEN_STOPRegister
        {
            get { return _clrefen_stopRegister; }
            set
            {
                _clrefen_stopRegister = value;
                OnPropertyChanged(() => CLREFEN_STOPRegister);
            }
        }

        public PDTC PDTCRegister
        {
            get { return _pdtcRegister; }
            set
            {
                _pdtcRegister = value;
                OnPropertyChanged(() => PDTCRegister);
            }
        }

        public PDTSEL PDTSELRegister
        {
            get { return _pdtselRegister; }
            set
            {
                _pdtselRegister = value;
                OnPropertyChanged(() => PDTSELRegister);
            }
        }

        public FRREN FRRENRegister
        {
            get { return _frrenRegister; }
            set
            {
                _frrenRegister = value;
                OnPropertyChanged(() => FRRENRegister);
            }
        }

        public Boolean IsDemoRunning
        {
            get { return _isDemoRunning; }
            set
            {
                _isDemoRunning = value;
                OnPropertyChanged(() => IsDemoRunning);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The view and event aggregator go to the base class; the platform is kept for Send.
        /// </summary>
        public StartupViewModel(StartupView view,
                                IEventAggregator eventAggregator,
                                ICurrentPlatform currentPlatform)
            : base(view, eventAggregator)
        {
            _currentPlatform = currentPlatform;

            // The commands are assigned before Init() runs, so both are set by the time it does.
            WriteToNVMCommand = new DelegateCommand(WriteToNVMAction);
            WriteToMCUCommand = new DelegateCommand(WriteToMCUAction);

            Init();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a new list on each call, so it is a snapshot of the properties at that moment.
        /// Enum registers are cast to byte. For example, if DDUTYSELRegister holds the member whose
        /// number is 2, the third entry is Type = typeof(DDUTYSEL), Value = 2. The entries follow
        /// the same order as SubscribeEvents rather than the field order.
        /// </summary>
        private IEnumerable<TypedRegister> CreateRegistersCollection()
        {
            return new List<TypedRegister>
                     {
                         new TypedRegister { Type = typeof(SSTT), Value = SSTTRegister },
                         new TypedRegister { Type = typeof(STOSC), Value = STOSCRegister },
                         new TypedRegister { Type = typeof(DDUTYSEL), Value = (byte)DDUTYSELRegister },
                         new TypedRegister { Type = typeof(USTEPSEL), Value = (byte)USTEPSELRegister },
                         new TypedRegister { Type = typeof(DSTEPSEL), Value = (byte)DSTEPSELRegister },
                         new TypedRegister { Type = typeof(INIODUTYMD), Value = (byte)INIODUTYMDRegister },
                         new TypedRegister { Type = typeof(INITAGMD), Value = (byte)INITAGMDRegister },
                         new TypedRegister { Type = typeof(CLREFEN_ROT), Value = (byte)CLREFEN_ROTRegister },
                         new TypedRegister { Type = typeof(CLREFEN_STOP), Value = (byte)CLREFEN_STOPRegister },
                         new TypedRegister { Type = typeof(STSYNCEN), Value = (byte)STSYNCENRegister },
                         new TypedRegister { Type = typeof(PDTC), Value = (byte)PDTCRegister },
                         new TypedRegister { Type = typeof(PDTSEL), Value = (byte)PDTSELRegister },
                         new TypedRegister { Type = typeof (FRREN), Value = (byte)FRRENRegister }
                     };
        }

        /// <summary>
        /// Runs the base handling for a change in the device running state first, then may leave
        /// edit mode.
        /// </summary>
        protected override void DeviceEnoutStateChangedEventAction(bool isRunning)
        {
            base.DeviceEnoutStateChangedEventAction(isRunning);

            // Edit mode is left only when the tab is not in standby and edit mode is active. In
            // standby, edit mode is kept.
            if (!IsStandby && IsEditMode) DisableEditMode();
        }

        /// <summary>
        /// Sends a parameterless command; no register values from this tab travel with it.
        /// </summary>
        private void WriteToNVMAction()
        {
            _currentPlatform.Send(new WriteNVMCommand());
        }

        public ICommand WriteToNVMCommand { get; private set; }

        /// <summary>
        /// Like WriteToNVMAction, this sends no register values, only the command itself.
        /// </summary>
        private void WriteToMCUAction()
        {
            _currentPlatform.Send(new WriteMCUCommand());
        }

        public ICommand WriteToMCUCommand { get; private set; }

        /// <summary>
        /// Only asks the platform to publish the startup registers. The properties here change only
        /// when RegisterValueChangedEvent notifications reach RegisterValueChanged&lt;T&gt;.
        /// </summary>
        protected override void UpdateValues()
        {
            _currentPlatform.Send(new PublishStartupRegistersValuesCommand());
        }

        /// <summary>
        /// Base handling runs first, then all thirteen values are sent together in one command,
        /// including ones the user did not edit.
        /// </summary>
        protected override void UpdateAction()
        {
            base.UpdateAction();

            _currentPlatform.Send(new SetRegistersGroupValuesWithRECALCCommand(CreateRegistersCollection().ToList()));
        }

        /// <summary>
        /// Tab title shown for this view model.
        /// </summary>
        public override string Header { get { return "Start-up"; } }

        /// <summary>
        /// One subscription per register type, each handled by RegisterValueChanged&lt;T&gt; closed
        /// over that type. This list must stay in step with UnsubscribeEvents and with the branches
        /// in RegisterValueChanged&lt;T&gt;, or a register will stop updating or keep receiving
        /// events.
        /// </summary>
        protected override void SubscribeEvents()
        {
            EventAggregator.GetEvent<RegisterValueChangedEvent<SSTT>>().Subscribe(RegisterValueChanged<SSTT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<STOSC>>().Subscribe(RegisterValueChanged<STOSC>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DDUTYSEL>>().Subscribe(RegisterValueChanged<DDUTYSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<USTEPSEL>>().Subscribe(RegisterValueChanged<USTEPSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DSTEPSEL>>().Subscribe(RegisterValueChanged<DSTEPSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<INIODUTYMD>>().Subscribe(RegisterValueChanged<INIODUTYMD>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<INITAGMD>>().Subscribe(RegisterValueChanged<INITAGMD>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLREFEN_ROT>>().Subscribe(RegisterValueChanged<CLREFEN_ROT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLREFEN_STOP>>().Subscribe(RegisterValueChanged<CLREFEN_STOP>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<STSYNCEN>>().Subscribe(RegisterValueChanged<STSYNCEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PDTC>>().Subscribe(RegisterValueChanged<PDTC>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PDTSEL>>().Subscribe(RegisterValueChanged<PDTSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FRREN>>().Subscribe(RegisterValueChanged<FRREN>);
        }

        /// <summary>
        /// Each call builds a new delegate for the same method on this instance. C# delegates
        /// compare equal by method and target, so this removes the handler added in
        /// SubscribeEvents.
        /// </summary>
        protected override void UnsubscribeEvents()
        {
            EventAggregator.GetEvent<RegisterValueChangedEvent<SSTT>>().Unsubscribe(RegisterValueChanged<SSTT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<STOSC>>().Unsubscribe(RegisterValueChanged<STOSC>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DDUTYSEL>>().Unsubscribe(RegisterValueChanged<DDUTYSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<USTEPSEL>>().Unsubscribe(RegisterValueChanged<USTEPSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DSTEPSEL>>().Unsubscribe(RegisterValueChanged<DSTEPSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<INIODUTYMD>>().Unsubscribe(RegisterValueChanged<INIODUTYMD>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<INITAGMD>>().Unsubscribe(RegisterValueChanged<INITAGMD>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLREFEN_ROT>>().Unsubscribe(RegisterValueChanged<CLREFEN_ROT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLREFEN_STOP>>().Unsubscribe(RegisterValueChanged<CLREFEN_STOP>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<STSYNCEN>>().Unsubscribe(RegisterValueChanged<STSYNCEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PDTC>>().Unsubscribe(RegisterValueChanged<PDTC>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PDTSEL>>().Unsubscribe(RegisterValueChanged<PDTSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FRREN>>().Unsubscribe(RegisterValueChanged<FRREN>);
        }

        /// <summary>
        /// Picks the target property by comparing type names. For example, an event for DDUTYSEL
        /// carrying 3 gives type "DDUTYSEL", which sets DDUTYSELRegister to (DDUTYSEL)3 and raises
        /// PropertyChanged. An enum cast in C# does not check the range, so a byte with no named
        /// member is still stored. A T that matches no branch changes nothing.
        /// </summary>
        private void RegisterValueChanged<T>(byte value)
        {
            var type = typeof (T).Name;

            // SSTT and STOSC take the byte directly; the remaining branches cast it to the
            // register's enum.
            if (type == typeof(SSTT).Name) SSTTRegister = value;
            else if (type == typeof(STOSC).Name) STOSCRegister = value;
            else if (type == typeof(DDUTYSEL).Name) DDUTYSELRegister = (DDUTYSEL)value;
            else if (type == typeof(USTEPSEL).Name) USTEPSELRegister = (USTEPSEL)value;
            else if (type == typeof(DSTEPSEL).Name) DSTEPSELRegister = (DSTEPSEL)value;
            else if (type == typeof(INIODUTYMD).Name) INIODUTYMDRegister = (INIODUTYMD)value;
            else if (type == typeof(INITAGMD).Name) INITAGMDRegister = (INITAGMD)value;
            else if (type == typeof(CLREFEN_ROT).Name) CLREFEN_ROTRegister = (CLREFEN_ROT)value;
            else if (type == typeof(CLREFEN_STOP).Name) CLREFEN_STOPRegister = (CLREFEN_STOP)value;
            else if (type == typeof(STSYNCEN).Name) STSYNCENRegister = (STSYNCEN)value;
            else if (type == typeof(PDTC).Name) PDTCRegister = (PDTC)value;
            else if (type == typeof(PDTSEL).Name) PDTSELRegister = (PDTSEL)value;
            else if (type == typeof(FRREN).Name) FRRENRegister = (FRREN)value;
        }

        #endregion
    }
}
