/*
 * Keeps the editable state of a PWM input tab in step with the device and writes edits back to it.
 * Values arrive through Prism event aggregator events: per-register byte events, PWMChangedEvent
 * and RegisterPWMChangedEvent. Each handler copies its values into bindable properties that raise
 * change notifications. UpdateValues asks the platform to publish current values, and UpdateAction
 * sends three commands: the four enum registers as one group, then the PWM state, frequency and
 * duty cycle, then the brake flag with PWMDTINRegister. Subscribe and unsubscribe lists must stay
 * paired, and unsubscribing also records the frequency that UpdateAction restores.
 */
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;
using BriraVo.Platforms.LV8907.Tabs;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraVo.Platforms.LV8907.Windows.PWMWindow
{
    public class PWMViewModel : TabViewModelBase
    {
        #region Fields

        private readonly ICurrentPlatform _currentPlatform;

        private SPIINSEL _spiinselRegister;

        private PWMON _pwmonRegister;

        private PWMF _pwmfRegister;

        private double _dutyCycle;

        private short _frequency;

        private bool _pwmState;

        /// <summary>
        /// Frequency captured in UnsubscribeEvents; UpdateAction puts it back into Frequency after
        /// taking the edited value, and it stays 0 until the first unsubscribe.
        /// </summary>
        private short prevFrequency;

        private PWMINSEL _pwminselRegister;

        /// <summary>
        /// Combined value built from two byte events: bits 0-7 come from PWMDTIN0 and bits 8-9 from
        /// PWMDTIN1, so byte events keep it within 0..0x3FF; RegisterPWMChangedEvent replaces it
        /// whole.
        /// </summary>
        private uint _pwmdtinRegister;

        private bool _brkRegister;
        #endregion

        #region Props

        public SPIINSEL SPIINSELRegister
        {
            get { return _spiinselRegister;}
            set
            {
                _spiinselRegister = value;
                OnPropertyChanged(() => SPIINSELRegister);
            }
        }

        public PWMON PWMONRegister
        {
            get { return _pwmonRegister; }
            set
            {
                _pwmonRegister = value;
                OnPropertyChanged(() => PWMONRegister);
            }
        }

        public PWMF PWMFRegister
        {
            get { return _pwmfRegister; }
            set
            {
                _pwmfRegister = value;
                OnPropertyChanged(() => PWMFRegister);
            }
        }
        public double DutyCycle
        {
            get { return _dutyCycle; }
            set
            {
                _dutyCycle = value;
                OnPropertyChanged(() => DutyCycle);
            }
        }

        public short Frequency
        {
            get { return _frequency; }
            set
            {
                _frequency = value;
                OnPropertyChanged(() => Frequency);
            }
        }

        public bool PWMState
        {
            get { return _pwmState; }
            set
            {
                _pwmState = value;
                OnPropertyChanged(() => PWMState);
            }
        }

        public PWMINSEL PWMINSELRegister
        {
            get { return _pwminselRegister; }
            set
            {
                _pwminselRegister = value;
                OnPropertyChanged(() => PWMINSELRegister);
            }
        }

        public uint PWMDTINRegister
        {
            get { return _pwmdtinRegister; }
            set
            {
                _pwmdtinRegister = value;
                OnPropertyChanged(() => PWMDTINRegister);
            }
        }

        public bool BRKRegister
        {
            get { return _brkRegister; }
            set
            {
                _brkRegister = value;
                OnPropertyChanged(() => BRKRegister);
            }
        }

        #endregion

        public PWMViewModel(PWMView view, IEventAggregator eventAggregator,
            ICurrentPlatform currentPlatform)
            : base(view, eventAggregator)
        {
            _currentPlatform = currentPlatform;
            EventAggregator = eventAggregator;
            // Init is called only after _currentPlatform and EventAggregator have been assigned.
            Init();
        }

        private IEnumerable<TypedRegister> CreateRegistersCollection()
        {
            // Each enum property is cast to byte and tagged with its register type;
            // PWMDTINRegister and BRKRegister are not in this group but go through
            // SetRegisterPWMCommand in UpdateAction.
            return new List<TypedRegister>
            {
                new TypedRegister
                {
                    Type = typeof (SPIINSEL),
                    Value = (byte)SPIINSELRegister
                },
                new TypedRegister
                {
                    Type = typeof (PWMON),
                    Value = (byte)PWMONRegister
                },
                new TypedRegister
                {
                    Type = typeof (PWMF),
                    Value = (byte)PWMFRegister
                },
                new TypedRegister
                {
                    Type = typeof (PWMINSEL),
                    Value = (byte)PWMINSELRegister
                }
            };
        }
       
        public override string Header
        {
            get { return "Input PWM"; }
        }

        protected override void UpdateValues()
        {
            // This view model reads device values only through the events subscribed in
            // SubscribeEvents, so this request changes no property here directly.
            _currentPlatform.Send(new PublishPWMRegistersValuesCommand());
        }

        protected override void UpdateAction()
        {
            base.UpdateAction();
            // The edited frequency is read before Frequency is reset, so SetPWMCommand still
            // carries what the user entered while the displayed value goes back to prevFrequency
            // until a PWMChangedEvent sets it again.
            var editedFrequency = Frequency;
            Frequency = prevFrequency;
            // Commands go out in this order: register group, then PWM settings, then brake and
            // PWMDTINRegister.
            _currentPlatform.Send(new SetRegistersGroupValuesCommand(CreateRegistersCollection().ToList()));
            _currentPlatform.Send(new SetPWMCommand(PWMState, editedFrequency, DutyCycle));
            _currentPlatform.Send(new SetRegisterPWMCommand(BRKRegister, PWMDTINRegister));
        }

        protected override void SubscribeEvents()
        {
            // Each subscription here has a matching Unsubscribe in UnsubscribeEvents with the same
            // method group; add or remove them in pairs.
            EventAggregator.GetEvent<RegisterValueChangedEvent<SPIINSEL>>().Subscribe(RegisterValueChanged<SPIINSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMON>>().Subscribe(RegisterValueChanged<PWMON>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMF>>().Subscribe(RegisterValueChanged<PWMF>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMINSEL>>().Subscribe(RegisterValueChanged<PWMINSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMDTIN0>>().Subscribe(RegisterValueChanged<PWMDTIN0>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMDTIN1>>().Subscribe(RegisterValueChanged<PWMDTIN1>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<BRK>>().Subscribe(RegisterValueChanged<BRK>);
            EventAggregator.GetEvent<PWMChangedEvent>().Subscribe(PWMValueChanged);
            EventAggregator.GetEvent<RegisterPWMChangedEvent>().Subscribe(RegisterPWMValueChanged);
        }

        protected override void UnsubscribeEvents()
        {
            EventAggregator.GetEvent<RegisterValueChangedEvent<SPIINSEL>>().Unsubscribe(RegisterValueChanged<SPIINSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMON>>().Unsubscribe(RegisterValueChanged<PWMON>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMF>>().Unsubscribe(RegisterValueChanged<PWMF>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMINSEL>>().Unsubscribe(RegisterValueChanged<PWMINSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMDTIN0>>().Unsubscribe(RegisterValueChanged<PWMDTIN0>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PWMDTIN1>>().Unsubscribe(RegisterValueChanged<PWMDTIN1>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<BRK>>().Unsubscribe(RegisterValueChanged<BRK>);
            EventAggregator.GetEvent<PWMChangedEvent>().Unsubscribe(PWMValueChanged);
            EventAggregator.GetEvent<RegisterPWMChangedEvent>().Unsubscribe(RegisterPWMValueChanged);
            // Saves the current frequency for UpdateAction to restore.
            prevFrequency = Frequency;
        }

        private void RegisterValueChanged<T>(byte value)
        {
            // Dispatch compares simple type names rather than Type objects; a T that matches no
            // branch is ignored.
            var type = typeof(T).Name;
            if (type == typeof(SPIINSEL).Name)
            {
                SPIINSELRegister = (SPIINSEL)value;
                return;
            }
            if (type == typeof(PWMON).Name)
            {
                PWMONRegister = (PWMON)value;
                return;
            }
            if (type == typeof(PWMF).Name)
            {
                PWMFRegister = (PWMF)value;
                return;
            }
            if (type == typeof(PWMINSEL).Name)
            {
                PWMINSELRegister = (PWMINSEL) value;
                return;
            }
            if (type == typeof(PWMDTIN0).Name)
            {
                // Keeps bits 8-9 and replaces the low byte: with 0x2AB stored and value 0x12, the
                // result is 0x212.
                PWMDTINRegister = (PWMDTINRegister & 0x300u) | (value & 0xFFu);
                return;
            }
            if (type == typeof(PWMDTIN1).Name)
            {
                // Keeps the low byte and puts the two lowest bits of value into bits 8-9: 0x212
                // with value 0x03 gives 0x312, and value 0x05 gives 0x112 because bit 2 is masked
                // off.
                PWMDTINRegister = (PWMDTINRegister & 0xFF) | (((uint)value << 8) & 0x300);
                return;
            }
            if (type == typeof(BRK).Name)
            {
                // Any nonzero byte counts as brake enabled.
                BRKRegister = value != 0;
                return;
            }
        }

        private void PWMValueChanged(PWMData data)
        {
            // The incoming duty cycle is divided by 10, so 455 becomes 45.5, and 0 stays 0.
            if (data.DutyCycle != 0)
                DutyCycle = data.DutyCycle/10d;
            else
                DutyCycle = 0;
            Frequency = data.Frequency;
            PWMState = data.IsEnable;
        }

        private void RegisterPWMValueChanged(RegisterPWMData data)
        {
            BRKRegister = data.IsBrakeEnabled;
            // Unlike the byte events, this sets the whole value at once rather than merging one
            // byte.
            PWMDTINRegister = data.DutyCycle;
        }
    }
}
