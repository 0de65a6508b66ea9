/*
 * Backs the MCU PWM tab by mirroring three one-byte registers and the PWM enable flag, frequency
 * and duty cycle reported by the platform, and by writing edited values back. While the tab is
 * subscribed, register and PWM events from the event aggregator update the bound properties.
 * UpdateValues asks the platform to publish the current values, and UpdateAction sends the three
 * registers as one group followed by the PWM settings.
 */
using System.Collections.Generic;
using System.Linq;
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;
using BriraVo.Platforms.LV8907.Tabs;
using Prism.Events;


namespace BriraVo.Platforms.LV8907.Windows.PWMWindow
{
    public class MCUPWMViewModel : TabViewModelBase
    {
        private readonly ICurrentPlatform _currentPlatform;

        private LINIO _linioRegister;
        public LINIO LINIORegister
        {
            get { return _linioRegister; }
            set
            {
                _linioRegister = value;
                OnPropertyChanged(() => LINIORegister);
            }
        }

        private PWMON _pwmonRegister;
        public PWMON PWMONRegister
        {
            get { return _pwmonRegister; }
            set
            {
                _pwmonRegister = value;
                OnPropertyChanged(() => PWMONRegister);
            }
        }

        private PWMF _pwmfRegister;
        public PWMF PWMFRegister
        {
            get { return _pwmfRegister; }
            set
            {
                _pwmfRegister = value;
                OnPropertyChanged(() => PWMFRegister);
            }
        }

        private double _dutyCycle;
        public double DutyCycle
        {
            get { return _dutyCycle; }
            set
            {
                _dutyCycle = value;
                OnPropertyChanged(() => DutyCycle);
            }
        }

        private short _frequency;
        public short Frequency
        {
            get { return _frequency; }
            set
            {
                _frequency = value;
                OnPropertyChanged(() => Frequency);
            }
        }

        private bool _pwmState;
        public bool PWMState
        {
            get { return _pwmState; }
            set
            {
                _pwmState = value;
                OnPropertyChanged(() => PWMState);
            }
        }

        public MCUPWMViewModel(MCUPWMView view, IEventAggregator eventAggregator, ICurrentPlatform currentPlatform)
            : base(view, eventAggregator)
        {
            _currentPlatform = currentPlatform;
            EventAggregator = eventAggregator;
            Init();
        }

        /// <summary>
        /// Each register property is cast to its raw byte and tagged with its type, in the order
        /// LINIO, PWMON, PWMF, for a single SetRegistersGroupValuesCommand.
        /// </summary>
        private IEnumerable<TypedRegister> CreateRegistersCollection()
        {
            return new List<TypedRegister>
            {
                new TypedRegister { Type = typeof(LINIO), Value = (byte)LINIORegister },
                new TypedRegister { Type = typeof(PWMON), Value = (byte)PWMONRegister },
                new TypedRegister { Type = typeof(PWMF), Value = (byte)PWMFRegister }
            };
        }

        public override string Header
        {
            get { return "MCU PWM"; }
        }       

        protected override void UpdateValues()
        {
            _currentPlatform.Send(new PublishPWMRegistersValuesCommand());
        }

        /// <summary>
        /// Frequency saved when events are unsubscribed; UpdateAction puts it back on the displayed
        /// property.
        /// </summary>
        private short prevFrequency;

        protected override void UpdateAction()
        {
            base.UpdateAction();

            // The edited frequency is captured before Frequency is reset to prevFrequency, so the
            // command carries the user's value while the property shows the saved one until a
            // PWMChangedEvent sets it again.
            short freq = Frequency;
            Frequency = prevFrequency;

            _currentPlatform.Send(new SetRegistersGroupValuesCommand(CreateRegistersCollection().ToList()));

            _currentPlatform.Send(new SetPWMCommand(PWMState, freq, DutyCycle));            
        }


        protected override void SubscribeEvents()
        {
            EventAggregator.GetEvent<RegisterValueChangedEvent<LINIO>>().Subscribe(RegisterValueChanged<LINIO>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMON>>().Subscribe(RegisterValueChanged<PWMON>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMF>>().Subscribe(RegisterValueChanged<PWMF>);
            EventAggregator.GetEvent<PWMChangedEvent>().Subscribe(PWMValueChanged);
        }

        protected override void UnsubscribeEvents()
        {
            // Each handler is the same method passed in SubscribeEvents, so Unsubscribe can match
            // and remove it; the current frequency is then kept in prevFrequency for the next
            // UpdateAction.
            EventAggregator.GetEvent<RegisterValueChangedEvent<LINIO>>().Unsubscribe(RegisterValueChanged<LINIO>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMON>>().Unsubscribe(RegisterValueChanged<PWMON>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMF>>().Unsubscribe(RegisterValueChanged<PWMF>);
            EventAggregator.GetEvent<PWMChangedEvent>().Unsubscribe(PWMValueChanged);
            prevFrequency = Frequency;
        }

        private void RegisterValueChanged<T>(byte value)
        {
            // Matches on the type's simple name; a type other than the three registers leaves
            // every property unchanged. The byte is cast straight to the register type, so an
            // event value of 1 for PWMON sets PWMONRegister to the PWMON value whose underlying
            // byte is 1.
            string typeName = typeof(T).Name;
            if (typeName == typeof(LINIO).Name)
                LINIORegister = (LINIO)value;
            else if (typeName == typeof(PWMON).Name)
                PWMONRegister = (PWMON)value;
            else if (typeName == typeof(PWMF).Name)
                PWMFRegister = (PWMF)value;
        }

        private void PWMValueChanged(PWMData data)
        {
            // The reported duty cycle is divided by ten for display, so 500 shows as 50; Frequency
            // and the enable flag are copied as they arrive.
            if (data.DutyCycle != 0)
                DutyCycle = data.DutyCycle / 10;
            else
                DutyCycle = 0;
            Frequency = data.Frequency;
            PWMState = data.IsEnable;
        }
    }
}
