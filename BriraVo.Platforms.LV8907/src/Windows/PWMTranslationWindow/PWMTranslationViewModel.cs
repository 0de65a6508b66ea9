/*
 * Holds six LV8907 register values as bindable enum properties and keeps them in step with the
 * device through the current platform and a Prism event aggregator. Outbound, the view fires
 * ChangeRegisterCommand with an enum whose type picks which property's current value is sent to
 * the platform as a byte. Inbound, one RegisterValueChangedEvent<T> subscription per register
 * routes a raw byte through RegisterValueChanged<T>, which casts it to that enum and sets the
 * property, raising change notification. When the device comes online, the view model asks the
 * platform to publish the register values and the enout state.
 */
using System.Linq.Expressions;
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;
using BriraVo.Platforms.LV8907.Tabs;
using Prism.Commands;
using Prism.Events;

namespace BriraVo.Platforms.LV8907.Windows.PWMTranslationWindow
{
    public class PWMTranslationViewModel:TabViewModelBase
    {
        private SSCGEN _sscgenRegister;
        /// <summary>
        /// Each register property follows the same pattern: store the enum, then raise change
        /// notification through an expression naming the property, so renaming the property keeps
        /// the notification correct.
        /// </summary>
        public SSCGEN SSCGENRegister
        {
            get { return _sscgenRegister; }
            set
            {
                _sscgenRegister = value;
                OnPropertyChanged(() => SSCGENRegister);
            }
        }
        
        private SSCGCN _sscgcnRegister;

        public SSCGCN SSCGCNRegister
        {
            get { return _sscgcnRegister; }
            set
            {
                _sscgcnRegister = value;
                OnPropertyChanged(() => SSCGCNRegister);
            }
        }
        
        private SSCGDS _sscgdsRegister;

        public SSCGDS SSCGDSRegister
        {
            get { return _sscgdsRegister; }
            set
            {
                _sscgdsRegister = value;
                OnPropertyChanged(() => SSCGDSRegister);
            }
        }
        
        private REGSEL _regselRegister;

        public REGSEL REGSELRegister
        {
            get { return _regselRegister; }
            set
            {
                _regselRegister = value;
                OnPropertyChanged(() => REGSELRegister);
            }
        }
        
        private VCEN _vcenRegister;

        public VCEN VCENRegister
        {
            get { return _vcenRegister; }
            set
            {
                _vcenRegister = value;
                OnPropertyChanged(() => VCENRegister);
            }
        }
        
        private FRMD _frmdRegister;

        public FRMD FRMDRegister
        {
            get { return _frmdRegister; }
            set
            {
                _frmdRegister = value;
                OnPropertyChanged(() => FRMDRegister);
            }
        }

        /// <summary>
        /// Every register write and publish request in this class goes through this platform's
        /// Send.
        /// </summary>
        readonly ICurrentPlatform _currentPlatform;
        
        /// <summary>
        /// Assigns the platform and builds the command before calling Init, so both are set by the
        /// time Init runs.
        /// </summary>
        public PWMTranslationViewModel(PWMTranslationView view, IEventAggregator eventAggregator,ICurrentPlatform currentPlatform) : base(view, eventAggregator)
        {
            _currentPlatform = currentPlatform;
            EventAggregator = eventAggregator;
            // Typed on System.Enum so that one command serves all six register types.
            ChangeRegisterCommand = new DelegateCommand<System.Enum>(ChangeRegisterAction);
            Init();
        }

        public System.Windows.Input.ICommand ChangeRegisterCommand { get; private set; }

        protected override void DeviceOnlineChangedAction(bool isConnected)
        {
            base.DeviceOnlineChangedAction(isConnected);
            // Only a connect sends anything; the published values come back through the
            // RegisterValueChangedEvent subscriptions, not as a return value.
            if (isConnected)
            {
                _currentPlatform.Send(new PublishPWMTranslationRegistersValuesCommand());
                _currentPlatform.Send(new PublishCurrentEnoutStateEventCommand());
            }
        }
        /// <summary>
        /// The argument's value is ignored: only its runtime type name selects a register, and the
        /// value sent is that property's current value, so the binding must have updated the
        /// property before the command runs.
        /// </summary>
        private void ChangeRegisterAction(System.Enum obj)
        {
            string typeName = obj.GetType().Name;
            // Each check runs, but the six type names differ, so at most one command is sent; an
            // enum of any other type sends nothing. For example, if FRMDRegister holds underlying
            // value 2, the command carries typeof(FRMD) and byte 2.
            if (typeName == typeof (SSCGEN).Name)
                _currentPlatform.Send(new ChangeEnumBasedRegisterValueCommand(typeof(SSCGEN), (byte)SSCGENRegister));
            if (typeName == typeof(SSCGCN).Name)
                _currentPlatform.Send(new ChangeEnumBasedRegisterValueCommand(typeof(SSCGCN), (byte)SSCGCNRegister));
            if (typeName == typeof(SSCGDS).Name)
                _currentPlatform.Send(new ChangeEnumBasedRegisterValueCommand(typeof(SSCGDS), (byte)SSCGDSRegister));
            if (typeName == typeof(FRMD).Name)
                _currentPlatform.Send(new ChangeEnumBasedRegisterValueCommand(typeof(FRMD), (byte)FRMDRegister));
            if (typeName == typeof(REGSEL).Name)
                _currentPlatform.Send(new ChangeEnumBasedRegisterValueCommand(typeof(REGSEL), (byte)REGSELRegister));
            if (typeName == typeof(VCEN).Name)
                _currentPlatform.Send(new ChangeEnumBasedRegisterValueCommand(typeof(VCEN), (byte)VCENRegister));
        }

        /// <summary>
        /// Fixed tab caption text, independent of the class name.
        /// </summary>
        public override string Header
        {
            get { return "Utility"; }
        }
        
        /// <summary>
        /// Handlers are method groups, and UnsubscribeEvents must name the same eight, or the ones
        /// left out stay subscribed.
        /// </summary>
        protected override void SubscribeEvents()
        {
            EventAggregator.GetEvent<RegisterValueChangedEvent<SSCGEN>>().Subscribe(RegisterValueChanged<SSCGEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<SSCGCN>>().Subscribe(RegisterValueChanged<SSCGCN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<SSCGDS>>().Subscribe(RegisterValueChanged<SSCGDS>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FRMD>>().Subscribe(RegisterValueChanged<FRMD>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<REGSEL>>().Subscribe(RegisterValueChanged<REGSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<VCEN>>().Subscribe(RegisterValueChanged<VCEN>);
            EventAggregator.GetEvent<DeviceEnoutStateChangedEvent>().Subscribe(DeviceEnoutStateChangedEventAction);
            EventAggregator.GetEvent<DeviceOnlineChangedEvent>().Subscribe(DeviceOnlineChangedAction);
        }

        /// <summary>
        /// Mirrors SubscribeEvents one to one, so each event receives the same method it was
        /// subscribed with.
        /// </summary>
        protected override void UnsubscribeEvents()
        {
            EventAggregator.GetEvent<RegisterValueChangedEvent<SSCGEN>>().Unsubscribe(RegisterValueChanged<SSCGEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<SSCGCN>>().Unsubscribe(RegisterValueChanged<SSCGCN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<SSCGDS>>().Unsubscribe(RegisterValueChanged<SSCGDS>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FRMD>>().Unsubscribe(RegisterValueChanged<FRMD>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<REGSEL>>().Unsubscribe(RegisterValueChanged<REGSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<VCEN>>().Unsubscribe(RegisterValueChanged<VCEN>);
            
            EventAggregator.GetEvent<DeviceEnoutStateChangedEvent>().Unsubscribe(DeviceEnoutStateChangedEventAction);
            EventAggregator.GetEvent<DeviceOnlineChangedEvent>().Unsubscribe(DeviceOnlineChangedAction);
        }

        /// <summary>
        /// The event payload is a raw byte; T only selects which property receives it, matched by
        /// simple type name. Casting a byte to an enum does no validation, so a value with no
        /// declared member is still stored.
        /// </summary>
        private void RegisterValueChanged<T>(byte value)
        {
            string typeName = typeof(T).Name;

            if (typeName == typeof(SSCGEN).Name)
                {
                    SSCGENRegister = (SSCGEN) value; 
                    return;
                }
             if (typeName == typeof(SSCGCN).Name)
            {
                SSCGCNRegister = (SSCGCN) value;
                return;
            }
             if (typeName == typeof(SSCGDS).Name)
            {
                SSCGDSRegister = (SSCGDS) value;
                return;
            }
             // For a RegisterValueChangedEvent<FRMD> carrying 2, the three SSCG checks fail, this
             // one matches, FRMDRegister becomes (FRMD)2, and the method returns.
             if (typeName == typeof(FRMD).Name)
            {
                FRMDRegister = (FRMD) value;
                return;
            }
             if (typeName == typeof(REGSEL).Name)
            {
                REGSELRegister = (REGSEL) value;
                return;
            }
             // Last branch, so no return is needed; for any other T, no property changes.
             if (typeName == typeof(VCEN).Name)
                 VCENRegister = (VCEN) value;
        }
    }
}
