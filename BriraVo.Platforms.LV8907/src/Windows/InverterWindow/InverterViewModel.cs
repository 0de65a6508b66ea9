/*
 * Keeps a set of LV8907 inverter register values as bindable properties for a tab titled
 * "Waveform", and moves those values both ways between the view and the platform. Reading starts
 * in UpdateValues, which sends a PublishInverterRegistersValuesCommand. Each value that comes back
 * arrives as a RegisterValueChangedEvent for one register type, which SubscribeEvents routes to
 * RegisterValueChanged<T>; that handler picks the matching property by type name and sets it, and
 * the setter raises PropertyChanged for the view. Writing starts in UpdateAction, which takes a
 * snapshot of every register property through CreateRegistersCollection and sends it as a single
 * SetRegistersGroupValuesCommand. The backing fields are the state these paths share: the event
 * handler and the view both write them, and the write path reads them. The register list, the
 * subscription and unsubscription lists, and the type-name chain must name the same registers, or
 * a register will travel in only one direction.
 */
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;
using BriraVo.Platforms.LV8907.Tabs;
using Prism.Events;
using System.Collections.Generic;
using System.Linq;

namespace BriraVo.Platforms.LV8907.Windows.InverterWindow
{
    /// <summary>
    /// Tab view model for the inverter register group. The base class supplies the view, the event
    /// aggregator, Init, OnPropertyChanged and the Subscribe, Unsubscribe and Update hooks that are
    /// overridden below.
    /// </summary>
    public class InverterViewModel : TabViewModelBase
    {
        /// <summary>
        /// Target of both commands this class sends, the publish request and the group write. It is
        /// set once in the constructor and never replaced.
        /// </summary>
        private readonly ICurrentPlatform _currentPlatform;

        /// <summary>
        /// The four WIN fields hold fixed WINDSEL members that the constructor assigns, so the view
        /// can refer to each named window choice. Setting one of them changes neither
        /// WINDSELRegister nor anything the device write sends.
        /// </summary>
        private WINDSEL _win6;
        private WINDSEL _win3;
        private WINDSEL _win2;
        private WINDSEL _win1;
        /// <summary>
        /// From here down, each field mirrors one register and holds the last value that came from
        /// the platform or from the view. Until the first publish arrives, each holds the zero
        /// value of its enum or byte.
        /// </summary>
        private WINDSEL _windselRegister;
        /// <summary>
        /// The MSKRST and MSKRSTNUM fields come in 0 and 1 pairs. Each member of a pair is a
        /// separate register type with its own list entry, event subscription and handler branch,
        /// so editing one never touches its partner.
        /// </summary>
        private MSKRST0_6 _mskrst0_6Register;
        private MSKRST1_6 _mskrst1_6Register;
        private MSKRSTNUM0_INI _mskrstnum0_iniRegister;
        private MSKRSTNUM1_INI _mskrstnum1_iniRegister;
        private MSKRSTNUM0_THR _mskrstnum0_thrRegister;
        private MSKRSTNUM1_THR _mskrstnum1_thrRegister;
        private MSKRSTNUM0_TWO _mskrstnum0_twoRegister;
        private MSKRSTNUM1_TWO _mskrstnum1_twoRegister;
        private MSKRSTNUM0_ONE _mskrstnum0_oneRegister;
        private MSKRSTNUM1_ONE _mskrstnum1_oneRegister;
        /// <summary>
        /// FDTI and the three LASET fields are plain bytes, not enums. They carry the raw register
        /// value, and their register types below serve only as keys for event matching and for
        /// TypedRegister.Type.
        /// </summary>
        private byte _fdtiRegister;
        private CLMSPD _clmspdRegister;
        private SROFFT _srofftRegister;
        private CRMASK _crmaskRegister;
        private ATSYNCOFF _atsyncoffRegister;
        private CLSEL _clselRegister;
        private OCSEL _ocselRegister;
        private CLMASK _clmaskRegister;
        private OCMASK _ocmaskRegister;
        /// <summary>
        /// LASET_L, LASET_H and LASET_LIM are kept as three separate bytes. Each is written and
        /// received as its own register entry, and nothing here combines them into a wider value.
        /// </summary>
        private byte _laset_lRegister;
        private byte _laset_hRegister;
        private byte _laset_limRegister;
        private CLDWNOFF _cldwnoffRegister;
        private SLMD _slmdRegister;
        private SYNCEN _syncenRegister;
        private FRMD _frmdRegister;

        /// <summary>
        /// Passes the view and the aggregator to the base class and keeps the platform for
        /// commands. Init is called last, after the platform and WIN fields are assigned, so any
        /// use of them during Init finds them set.
        /// </summary>
        public InverterViewModel(InverterView view, IEventAggregator eventAggregator, ICurrentPlatform currentPlatform)
            : base(view, eventAggregator)
        {
            _currentPlatform = currentPlatform;
            // Stores the aggregator in EventAggregator, the property that SubscribeEvents and
            // UnsubscribeEvents use to look up each register event.
            EventAggregator = eventAggregator;

            // Each WIN field gets one named WINDSEL member. The numbers behind these members are
            // defined by the WINDSEL type, not here.
            _win6 = WINDSEL.sixwindow;
            _win3 = WINDSEL.threewindow;
            _win2 = WINDSEL.twowindow;
            _win1 = WINDSEL.onewindow;

            Init();
        }
        #region Properties

        #region Register Properties
        /// <summary>
        /// Each setter in this region assigns its field and always raises PropertyChanged, even
        /// when the value has not changed. The lambda form takes the property name from the
        /// expression rather than a string literal, so renaming the property keeps the notification
        /// in step.
        /// </summary>
        public WINDSEL WIN6
        {
            get { return _win6; }
            set
            {
                _win6 = value;
                OnPropertyChanged(() => WIN6);
            }
        }
        public WINDSEL WIN3
        {
            get { return _win3; }
            set
            {
                _win3 = value;
                OnPropertyChanged(() => WIN3);
            }
        }
        public WINDSEL WIN2
        {
            get { return _win2; }
            set
            {
                _win2 = value;
                OnPropertyChanged(() => WIN2);
            }
        }
        public WINDSEL WIN1
        {
            get { return _win1; }
            set
            {
                _win1 = value;
                OnPropertyChanged(() => WIN1);
            }
        }
        /// <summary>
        /// WINDSELRegister is the value that is written to and received from the device, unlike
        /// WIN1 to WIN6 above, which hold constant choices.
        /// </summary>
        public WINDSEL WINDSELRegister
        {
            get { return _windselRegister; }
            set
            {
                _windselRegister = value;
                OnPropertyChanged(() => WINDSELRegister);
            }
        }
        /// <summary>
        /// Each register property, this one included, is set both by the view and by
        /// RegisterValueChanged, and whichever assigns last wins. A publish that arrives after a
        /// view edit but before UpdateAction replaces the edit, so the edit is never sent.
        /// </summary>
        public MSKRST0_6 MSKRST0_6Register
        {
            get { return _mskrst0_6Register; }
            set
            {
                _mskrst0_6Register = value;
                OnPropertyChanged(() => MSKRST0_6Register);
            }
        }
        public MSKRST1_6 MSKRST1_6Register
        {
            get { return _mskrst1_6Register; }
            set
            {
                _mskrst1_6Register = value;
                OnPropertyChanged(() => MSKRST1_6Register);
            }
        }
        public MSKRSTNUM0_INI MSKRSTNUM0_INIRegister
        {
            get { return _mskrstnum0_iniRegister; }
            set
            {
                _mskrstnum0_iniRegister = value;
                OnPropertyChanged(() => MSKRSTNUM0_INIRegister);
            }
        }
        public MSKRSTNUM1_INI MSKRSTNUM1_INIRegister
        {
            get { return _mskrstnum1_iniRegister; }
            set
            {
                _mskrstnum1_iniRegister = value;
                OnPropertyChanged(() => MSKRSTNUM1_INIRegister);
            }
        }
        public MSKRSTNUM0_THR MSKRSTNUM0_THRRegister
        {
            get { return _mskrstnum0_thrRegister; }
            set
            {
                _mskrstnum0_thrRegister = value;
                OnPropertyChanged(() => MSKRSTNUM0_THRRegister);
            }
        }
        public MSKRSTNUM1_THR MSKRSTNUM1_THRRegister
        {
            get { return _mskrstnum1_thrRegister; }
            set
            {
                _mskrstnum1_thrRegister = value;
                OnPropertyChanged(() => MSKRSTNUM1_THRRegister);
            }
        }
        public MSKRSTNUM0_TWO MSKRSTNUM0_TWORegister
        {
            get { return _mskrstnum0_twoRegister; }
            set
            {
                _mskrstnum0_twoRegister = value;
                OnPropertyChanged(() => MSKRSTNUM0_TWORegister);
            }
        }
        public MSKRSTNUM1_TWO MSKRSTNUM1_TWORegister
        {
            get { return _mskrstnum1_twoRegister; }
            set
            {
                _mskrstnum1_twoRegister = value;
                OnPropertyChanged(() => MSKRSTNUM1_TWORegister);
            }
        }
        public MSKRSTNUM0_ONE MSKRSTNUM0_ONERegister
        {
            get { return _mskrstnum0_oneRegister; }
            set
            {
                _mskrstnum0_oneRegister = value;
                OnPropertyChanged(() => MSKRSTNUM0_ONERegister);
            }
        }
        public MSKRSTNUM1_ONE MSKRSTNUM1_ONERegister
        {
            get { return _mskrstnum1_oneRegister; }
            set
            {
                _mskrstnum1_oneRegister = value;
                OnPropertyChanged(() => MSKRSTNUM1_ONERegister);
            }
        }
        /// <summary>
        /// FDTIRegister accepts any byte from 0 to 255 with no range check here, and UpdateAction
        /// sends whatever value it holds unchanged.
        /// </summary>
        public byte FDTIRegister
        {
            get { return _fdtiRegister; }
            set
            {
                _fdtiRegister = value;
                OnPropertyChanged(() => FDTIRegister);
            }
        }
        public CLMSPD CLMSPDRegister
        {
            get { return _clmspdRegister; }
            set
            {
                _clmspdRegister = value;
                OnPropertyChanged(() => CLMSPDRegister);
            }
        }
        public SROFFT SROFFTRegister
        {
            get { return _srofftRegister; }
            set
            {
                _srofftRegister = value;
                OnPropertyChanged(() => SROFFTRegister);
            }
        }
        public CRMASK CRMASKRegister
        {
            get { return _crmaskRegister; }
            set
            {
                _crmaskRegister = value;
                OnPropertyChanged(() => CRMASKRegister);
            }
        }
        public ATSYNCOFF ATSYNCOFFRegister
        {
            get { return _atsyncoffRegister; }
            set
            {
                _atsyncoffRegister = value;
                OnPropertyChanged(() => ATSYNCOFFRegister);
            }
        }
        public CLSEL CLSELRegister
        {
            get { return _clselRegister; }
            set
            {
                _clselRegister = value;
                OnPropertyChanged(() => CLSELRegister);
            }
        }
        public OCSEL OCSELRegister
        {
            get { return _ocselRegister; }
            set
            {
                _ocselRegister = value;
                OnPropertyChanged(() => OCSELRegister);
            }
        }
        public CLMASK CLMASKRegister
        {
            get { return _clmaskRegister; }
            set
            {
                _clmaskRegister = value;
                OnPropertyChanged(() => CLMASKRegister);
            }
        }
        public OCMASK OCMASKRegister
        {
            get { return _ocmaskRegister; }
            set
            {
                _ocmaskRegister = value;
                OnPropertyChanged(() => OCMASKRegister);
            }
        }
        /// <summary>
        /// The three LASET setters accept any byte, and nothing here checks one LASET value against
        /// another before they are sent as separate entries.
        /// </summary>
        public byte LASET_LRegister
        {
            get { return _laset_lRegister; }
            set
            {
                _laset_lRegister = value;
                OnPropertyChanged(() => LASET_LRegister);
            }
        }
        public byte LASET_HRegister
        {
            get { return _laset_hRegister; }
            set
            {
                _laset_hRegister = value;
                OnPropertyChanged(() => LASET_HRegister);
            }
        }
        public byte LASET_LIMRegister
        {
            get { return _laset_limRegister; }
            set
            {
                _laset_limRegister = value;
                OnPropertyChanged(() => LASET_LIMRegister);
            }
        }
        public CLDWNOFF CLDWNOFFRegister
        {
            get { return _cldwnoffRegister; }
            set
            {
                _cldwnoffRegister = value;
                OnPropertyChanged(() => CLDWNOFFRegister);
            }
        }
        public SLMD SLMDRegister
        {
            get { return _slmdRegister; }
            set
            {
                _slmdRegister = value;
                OnPropertyChanged(() => SLMDRegister);
            }
        }
        /// <summary>
        /// SYNCEN is the final entry in the write list, so it is the last register that the group
        /// command receives.
        /// </summary>
        public SYNCEN SYNCENRegister
        {
            get { return _syncenRegister; }
            set
            {
                _syncenRegister = value;
                OnPropertyChanged(() => SYNCENRegister);
            }
        }
        public FRMD FRMDRegister
        {
            get { return _frmdRegister; }
            set
            {
                _frmdRegister = value;
                OnPropertyChanged(() => FRMDRegister);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Builds one TypedRegister for each register, pairing the register's type with its current
        /// property value as a byte. The values are read when this method is called, so the list is
        /// a snapshot taken at that moment. It holds 26 entries in a fixed order, starting with
        /// CLSEL and ending with SYNCEN. That order is the order passed to
        /// SetRegistersGroupValuesCommand and differs from the subscription order. Keep the order
        /// unchanged unless the receiving command is known not to depend on it.
        /// </summary>
        private IEnumerable<TypedRegister> CreateRegistersCollection()
        {
            // A new list is built on every call, so two writes never share entries.
            return new List<TypedRegister>()
            {
                #region Write @"CLSEL"
                new TypedRegister()
                {
                    // The type object identifies the register to the receiver. The explicit cast
                    // keeps the numeric value of the enum, so a member whose value is 3 is written
                    // as 3. The four byte properties further down go in without a cast.
                    Type = typeof(CLSEL),
                    Value = (byte)CLSELRegister
                },
                #endregion Write @"CLSEL"
                #region Write @"CLDWNOFF"
                new TypedRegister()
                {
                    Type = typeof(CLDWNOFF),
                    Value = (byte)CLDWNOFFRegister
                },
                #endregion Write @"CLDWNOFF"
                #region Write @"OCSEL"
                new TypedRegister()
                {
                    Type = typeof(OCSEL),
                    Value = (byte)OCSELRegister
                },
                #endregion Write @"OCSEL"
                #region Write @"CLMSPD"
                new TypedRegister()
                {
                    Type = typeof(CLMSPD),
                    Value = (byte)CLMSPDRegister
                },
                #endregion Write @"CLMSPD"
                #region Write @"SLMD"
                new TypedRegister()
                {
                    Type = typeof(SLMD),
                    Value = (byte)SLMDRegister
                },
                #endregion Write @"SLMD"
                #region Write @"LASET_L"
                new TypedRegister()
                {
                    Type = typeof(LASET_L),
                    Value = LASET_LRegister
                },
                #endregion Write @"LASET_L"
                #region Write @"LASET_H"
                new TypedRegister()
                {
                    Type = typeof(LASET_H),
                    Value = LASET_HRegister
                },
                #endregion Write @"LASET_H"
                #region Write @"LASET_LIM"
                new TypedRegister()
                {
                    Type = typeof(LASET_LIM),
                    Value = LASET_LIMRegister
                },
                #endregion Write @"LASET_LIM"
                #region Write @"WINDSEL"
                new TypedRegister()
                {
                    Type = typeof(WINDSEL),
                    Value = (byte)WINDSELRegister
                },
                #endregion Write @"WINDSEL"
                #region Write @"MSKRST0_6"
                new TypedRegister()
                {
                    Type = typeof(MSKRST0_6),
                    Value = (byte)MSKRST0_6Register
                },
                #endregion Write @"MSKRST0_6"
                #region Write @"MSKRST1_6"
                new TypedRegister()
                {
                    Type = typeof(MSKRST1_6),
                    Value = (byte)MSKRST1_6Register
                },
                #endregion Write @"MSKRST1_6"
                #region Write @"MSKRSTNUM0_INI"
                new TypedRegister()
                {
                    Type = typeof(MSKRSTNUM0_INI),
                    Value = (byte)MSKRSTNUM0_INIRegister
                },
                #endregion Write @"MSKRSTNUM0_INI"
                #region Write @"MSKRSTNUM1_INI"
                new TypedRegister()
                {
                    Type = typeof(MSKRSTNUM1_INI),
                    Value = (byte)MSKRSTNUM1_INIRegister
                },
                #endregion Write @"MSKRSTNUM1_INI"
                #region Write @"MSKRSTNUM0_THR"
                new TypedRegister()
                {
                    Type = typeof(MSKRSTNUM0_THR),
                    Value = (byte)MSKRSTNUM0_THRRegister
                },
                #endregion Write @"MSKRSTNUM0_THR"
                #region Write @"MSKRSTNUM1_THR"
                new TypedRegister()
                {
                    Type = typeof(MSKRSTNUM1_THR),
                    Value = (byte)MSKRSTNUM1_THRRegister
                },
                #endregion Write @"MSKRSTNUM1_THR"
                #region Write @"MSKRSTNUM0_TWO"
                new TypedRegister()
                {
                    Type = typeof(MSKRSTNUM0_TWO),
                    Value = (byte)MSKRSTNUM0_TWORegister
                },
                #endregion Write @"MSKRSTNUM0_TWO"
                #region Write @"MSKRSTNUM1_TWO"
                new TypedRegister()
                {
                    Type = typeof(MSKRSTNUM1_TWO),
                    Value = (byte)MSKRSTNUM1_TWORegister
                },
                #endregion Write @"MSKRSTNUM1_TWO"
                #region Write @"MSKRSTNUM0_ONE"
                new TypedRegister()
                {
                    Type = typeof(MSKRSTNUM0_ONE),
                    Value = (byte)MSKRSTNUM0_ONERegister
                },
                #endregion Write @"MSKRSTNUM0_ONE"
                #region Write @"MSKRSTNUM1_ONE"
                new TypedRegister()
                {
                    Type = typeof(MSKRSTNUM1_ONE),
                    Value = (byte)MSKRSTNUM1_ONERegister
                },
                #endregion Write @"MSKRSTNUM1_ONE"
                #region Write @"FDTI"
                new TypedRegister()
                {
                    Type = typeof(FDTI),
                    Value = FDTIRegister
                },
                #endregion Write @"FDTI"
                #region Write @"CLMASK"
                new TypedRegister()
                {
                    Type = typeof(CLMASK),
                    Value = (byte)CLMASKRegister
                },
                #endregion Write @"CLMASK"
                #region Write @"OCMASK"
                new TypedRegister()
                {
                    Type = typeof(OCMASK),
                    Value = (byte)OCMASKRegister
                },
                #endregion Write @"OCMASK"
                #region Write @"SROFFT"
                new TypedRegister()
                {
                    Type = typeof(SROFFT),
                    Value = (byte)SROFFTRegister
                },
                #endregion Write @"SROFFT"
                #region Write @"CRMASK"
                new TypedRegister()
                {
                    Type = typeof(CRMASK),
                    Value = (byte)CRMASKRegister
                },
                #endregion Write @"CRMASK"
                #region Write @"ATSYNCOFF"
                new TypedRegister()
                {
                    Type = typeof(ATSYNCOFF),
                    Value = (byte)ATSYNCOFFRegister
                },
                #endregion Write @"ATSYNCOFF"
                #region Write @"SYNCEN"
                new TypedRegister()
                {
                    Type = typeof(SYNCEN),
                    Value = (byte)SYNCENRegister
                },
                #endregion Write @"SYNCEN"
            };
        }

        /// <summary>
        /// Sends only a request and ignores any result of Send. The properties change later, one
        /// register at a time, as values arrive through the RegisterValueChangedEvent
        /// subscriptions.
        /// </summary>
        protected override void UpdateValues()
        {
            // The command is built with no arguments from this class, so which registers it covers
            // is decided wherever the command is handled.
            _currentPlatform.Send(new PublishInverterRegistersValuesCommand());
        }

        /// <summary>
        /// Runs the base step first, then sends all 26 registers together, including registers the
        /// view did not change.
        /// </summary>
        protected override void UpdateAction()
        {
            base.UpdateAction();
            // The register list is built only after the base step returns, so it holds the
            // property values as they stand at that point. ToList copies the entries into a new
            // List that is handed to the command.
            _currentPlatform.Send(new SetRegistersGroupValuesCommand(CreateRegistersCollection().ToList()));
        }

        /// <summary>
        /// Fixed tab title for this view model.
        /// </summary>
        public override string Header
        {
            get { return "Waveform"; }
        }

        /// <summary>
        /// Connects each register's change event to the same generic handler, closed over that
        /// register's type, so the type argument tells the handler which property to set. With this
        /// Subscribe overload, Prism holds the subscriber through a weak reference and calls it on
        /// the publishing thread, so the property setters run on whatever thread the platform
        /// publishes from.
        /// </summary>
        protected override void SubscribeEvents()
        {
            #region Subscription to Registers
            #region Subscribe for @"SLMD"
            // Each line uses a distinct event type, RegisterValueChangedEvent of the register
            // type, so a publish for one register reaches only the handler instance for that
            // register.
            EventAggregator.GetEvent<RegisterValueChangedEvent<SLMD>>().Subscribe(RegisterValueChanged<SLMD>);
            #endregion Subscribe for @"SLMD"
            #region Subscribe for @"WINDSEL"
            EventAggregator.GetEvent<RegisterValueChangedEvent<WINDSEL>>().Subscribe(RegisterValueChanged<WINDSEL>);
            #endregion Subscribe for @"WINDSEL"
            #region Subscribe for @"MSKRST0_6"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRST0_6>>().Subscribe(RegisterValueChanged<MSKRST0_6>);
            #endregion Subscribe for @"MSKRST0_6"
            #region Subscribe for @"MSKRST1_6"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRST1_6>>().Subscribe(RegisterValueChanged<MSKRST1_6>);
            #endregion Subscribe for @"MSKRST1_6"
            #region Subscribe for @"MSKRSTNUM0_INI"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM0_INI>>().Subscribe(RegisterValueChanged<MSKRSTNUM0_INI>);
            #endregion Subscribe for @"MSKRSTNUM0_INI"
            #region Subscribe for @"MSKRSTNUM1_INI"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM1_INI>>().Subscribe(RegisterValueChanged<MSKRSTNUM1_INI>);
            #endregion Subscribe for @"MSKRSTNUM1_INI"
            #region Subscribe for @"MSKRSTNUM0_THR"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM0_THR>>().Subscribe(RegisterValueChanged<MSKRSTNUM0_THR>);
            #endregion Subscribe for @"MSKRSTNUM0_THR"
            #region Subscribe for @"MSKRSTNUM1_THR"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM1_THR>>().Subscribe(RegisterValueChanged<MSKRSTNUM1_THR>);
            #endregion Subscribe for @"MSKRSTNUM1_THR"
            #region Subscribe for @"MSKRSTNUM0_TWO"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM0_TWO>>().Subscribe(RegisterValueChanged<MSKRSTNUM0_TWO>);
            #endregion Subscribe for @"MSKRSTNUM0_TWO"
            #region Subscribe for @"MSKRSTNUM1_TWO"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM1_TWO>>().Subscribe(RegisterValueChanged<MSKRSTNUM1_TWO>);
            #endregion Subscribe for @"MSKRSTNUM1_TWO"
            #region Subscribe for @"MSKRSTNUM0_ONE"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM0_ONE>>().Subscribe(RegisterValueChanged<MSKRSTNUM0_ONE>);
            #endregion Subscribe for @"MSKRSTNUM0_ONE"
            #region Subscribe for @"MSKRSTNUM1_ONE"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM1_ONE>>().Subscribe(RegisterValueChanged<MSKRSTNUM1_ONE>);
            #endregion Subscribe for @"MSKRSTNUM1_ONE"
            #region Subscribe for @"LASET_L"
            // The LASET registers are subscribed like the enum registers. Their handler branches
            // assign the byte directly because their properties are plain bytes.
            EventAggregator.GetEvent<RegisterValueChangedEvent<LASET_L>>().Subscribe(RegisterValueChanged<LASET_L>);
            #endregion Subscribe for @"LASET_L"
            #region Subscribe for @"LASET_H"
            EventAggregator.GetEvent<RegisterValueChangedEvent<LASET_H>>().Subscribe(RegisterValueChanged<LASET_H>);
            #endregion Subscribe for @"LASET_H"
            #region Subscribe for @"LASET_LIM"
            EventAggregator.GetEvent<RegisterValueChangedEvent<LASET_LIM>>().Subscribe(RegisterValueChanged<LASET_LIM>);
            #endregion Subscribe for @"LASET_LIM"
            #region Subscribe for @"CLSEL"
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLSEL>>().Subscribe(RegisterValueChanged<CLSEL>);
            #endregion Subscribe for @"CLSEL"
            #region Subscribe for @"OCSEL"
            EventAggregator.GetEvent<RegisterValueChangedEvent<OCSEL>>().Subscribe(RegisterValueChanged<OCSEL>);
            #endregion Subscribe for @"OCSEL"
            #region Subscribe for @"CLDWNOFF"
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLDWNOFF>>().Subscribe(RegisterValueChanged<CLDWNOFF>);
            #endregion Subscribe for @"CLDWNOFF"
            #region Subscribe for @"CLMSPD"
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLMSPD>>().Subscribe(RegisterValueChanged<CLMSPD>);
            #endregion Subscribe for @"CLMSPD"
            #region Subscribe for @"FDTI"
            // FDTI follows the same pattern: it is subscribed through its register type, and its
            // value is stored as a raw byte.
            EventAggregator.GetEvent<RegisterValueChangedEvent<FDTI>>().Subscribe(RegisterValueChanged<FDTI>);
            #endregion Subscribe for @"FDTI"
            #region Subscribe for @"CLMASK"
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLMASK>>().Subscribe(RegisterValueChanged<CLMASK>);
            #endregion Subscribe for @"CLMASK"
            #region Subscribe for @"OCMASK"
            EventAggregator.GetEvent<RegisterValueChangedEvent<OCMASK>>().Subscribe(RegisterValueChanged<OCMASK>);
            #endregion Subscribe for @"OCMASK"
            #region Subscribe for @"SROFFT"
            EventAggregator.GetEvent<RegisterValueChangedEvent<SROFFT>>().Subscribe(RegisterValueChanged<SROFFT>);
            #endregion Subscribe for @"SROFFT"
            #region Subscribe for @"CRMASK"
            EventAggregator.GetEvent<RegisterValueChangedEvent<CRMASK>>().Subscribe(RegisterValueChanged<CRMASK>);
            #endregion Subscribe for @"CRMASK"
            #region Subscribe for @"ATSYNCOFF"
            EventAggregator.GetEvent<RegisterValueChangedEvent<ATSYNCOFF>>().Subscribe(RegisterValueChanged<ATSYNCOFF>);
            #endregion Subscribe for @"ATSYNCOFF"
            #region Subscribe for @"SYNCEN"
            // SYNCEN closes the list. A register added to CreateRegistersCollection also needs a
            // line here, a line in UnsubscribeEvents and a branch in RegisterValueChanged, or its
            // published value never reaches its property.
            EventAggregator.GetEvent<RegisterValueChangedEvent<SYNCEN>>().Subscribe(RegisterValueChanged<SYNCEN>);
            #endregion Subscribe for @"SYNCEN"
            #endregion Subscription to Registers
        }
        /// <summary>
        /// Mirrors SubscribeEvents line for line. Unsubscribe finds each subscription because a new
        /// method-group delegate for the same method and instance compares equal to the one that
        /// was subscribed. A register that is subscribed but left out of this list stays subscribed
        /// after this method runs.
        /// </summary>
        protected override void UnsubscribeEvents()
        {
            #region Unsubscription from Registers
            #region Unubscribe for @"SLMD"
            // Uses the same SLMD-first order as SubscribeEvents. Order does not matter for
            // removal, but matching it makes a missing pair easy to see.
            EventAggregator.GetEvent<RegisterValueChangedEvent<SLMD>>().Unsubscribe(RegisterValueChanged<SLMD>);
            #endregion Unubscribe for @"SLMD"
            #region Unubscribe for @"WINDSEL"
            EventAggregator.GetEvent<RegisterValueChangedEvent<WINDSEL>>().Unsubscribe(RegisterValueChanged<WINDSEL>);
            #endregion Unubscribe for @"WINDSEL"
            #region Unubscribe for @"MSKRST0_6"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRST0_6>>().Unsubscribe(RegisterValueChanged<MSKRST0_6>);
            #endregion Unubscribe for @"MSKRST0_6"
            #region Unubscribe for @"MSKRST1_6"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRST1_6>>().Unsubscribe(RegisterValueChanged<MSKRST1_6>);
            #endregion Unubscribe for @"MSKRST1_6"
            #region Unubscribe for @"MSKRSTNUM0_INI"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM0_INI>>().Unsubscribe(RegisterValueChanged<MSKRSTNUM0_INI>);
            #endregion Unubscribe for @"MSKRSTNUM0_INI"
            #region Unubscribe for @"MSKRSTNUM1_INI"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM1_INI>>().Unsubscribe(RegisterValueChanged<MSKRSTNUM1_INI>);
            #endregion Unubscribe for @"MSKRSTNUM1_INI"
            #region Unubscribe for @"MSKRSTNUM0_THR"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM0_THR>>().Unsubscribe(RegisterValueChanged<MSKRSTNUM0_THR>);
            #endregion Unubscribe for @"MSKRSTNUM0_THR"
            #region Unubscribe for @"MSKRSTNUM1_THR"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM1_THR>>().Unsubscribe(RegisterValueChanged<MSKRSTNUM1_THR>);
            #endregion Unubscribe for @"MSKRSTNUM1_THR"
            #region Unubscribe for @"MSKRSTNUM0_TWO"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM0_TWO>>().Unsubscribe(RegisterValueChanged<MSKRSTNUM0_TWO>);
            #endregion Unubscribe for @"MSKRSTNUM0_TWO"
            #region Unubscribe for @"MSKRSTNUM1_TWO"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM1_TWO>>().Unsubscribe(RegisterValueChanged<MSKRSTNUM1_TWO>);
            #endregion Unubscribe for @"MSKRSTNUM1_TWO"
            #region Unubscribe for @"MSKRSTNUM0_ONE"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM0_ONE>>().Unsubscribe(RegisterValueChanged<MSKRSTNUM0_ONE>);
            #endregion Unubscribe for @"MSKRSTNUM0_ONE"
            #region Unubscribe for @"MSKRSTNUM1_ONE"
            EventAggregator.GetEvent<RegisterValueChangedEvent<MSKRSTNUM1_ONE>>().Unsubscribe(RegisterValueChanged<MSKRSTNUM1_ONE>);
            #endregion Unubscribe for @"MSKRSTNUM1_ONE"
            #region Unubscribe for @"LASET_L"
            EventAggregator.GetEvent<RegisterValueChangedEvent<LASET_L>>().Unsubscribe(RegisterValueChanged<LASET_L>);
            #endregion Unubscribe for @"LASET_L"
            #region Unubscribe for @"LASET_H"
            EventAggregator.GetEvent<RegisterValueChangedEvent<LASET_H>>().Unsubscribe(RegisterValueChanged<LASET_H>);
            #endregion Unubscribe for @"LASET_H"
            #region Unubscribe for @"LASET_LIM"
            EventAggregator.GetEvent<RegisterValueChangedEvent<LASET_LIM>>().Unsubscribe(RegisterValueChanged<LASET_LIM>);
            #endregion Unubscribe for @"LASET_LIM"
            #region Unubscribe for @"CLSEL"
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLSEL>>().Unsubscribe(RegisterValueChanged<CLSEL>);
            #endregion Unubscribe for @"CLSEL"
            #region Unubscribe for @"OCSEL"
            EventAggregator.GetEvent<RegisterValueChangedEvent<OCSEL>>().Unsubscribe(RegisterValueChanged<OCSEL>);
            #endregion Unubscribe for @"OCSEL"
            #region Unubscribe for @"CLDWNOFF"
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLDWNOFF>>().Unsubscribe(RegisterValueChanged<CLDWNOFF>);
            #endregion Unubscribe for @"CLDWNOFF"
            #region Unubscribe for @"CLMSPD"
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLMSPD>>().Unsubscribe(RegisterValueChanged<CLMSPD>);
            #endregion Unubscribe for @"CLMSPD"
            #region Unubscribe for @"FDTI"
            EventAggregator.GetEvent<RegisterValueChangedEvent<FDTI>>().Unsubscribe(RegisterValueChanged<FDTI>);
            #endregion Unubscribe for @"FDTI"
            #region Unubscribe for @"CLMASK"
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLMASK>>().Unsubscribe(RegisterValueChanged<CLMASK>);
            #endregion Unubscribe for @"CLMASK"
            #region Unubscribe for @"OCMASK"
            EventAggregator.GetEvent<RegisterValueChangedEvent<OCMASK>>().Unsubscribe(RegisterValueChanged<OCMASK>);
            #endregion Unubscribe for @"OCMASK"
            #region Unubscribe for @"SROFFT"
            EventAggregator.GetEvent<RegisterValueChangedEvent<SROFFT>>().Unsubscribe(RegisterValueChanged<SROFFT>);
            #endregion Unubscribe for @"SROFFT"
            #region Unubscribe for @"CRMASK"
            EventAggregator.GetEvent<RegisterValueChangedEvent<CRMASK>>().Unsubscribe(RegisterValueChanged<CRMASK>);
            #endregion Unubscribe for @"CRMASK"
            #region Unubscribe for @"ATSYNCOFF"
            EventAggregator.GetEvent<RegisterValueChangedEvent<ATSYNCOFF>>().Unsubscribe(RegisterValueChanged<ATSYNCOFF>);
            #endregion Unubscribe for @"ATSYNCOFF"
            #region Unubscribe for @"SYNCEN"
            EventAggregator.GetEvent<RegisterValueChangedEvent<SYNCEN>>().Unsubscribe(RegisterValueChanged<SYNCEN>);
            #endregion Unubscribe for @"SYNCEN"
            #endregion Unubscription from Registers
        }

        /// <summary>
        /// Receives a published byte for register type T and copies it into the matching property.
        /// The chain compares the name of T with each register type's name in turn and stops at the
        /// first match; a T with no branch falls through to the closing empty statement, and
        /// nothing changes. For example, value 2 published on RegisterValueChangedEvent of CLSEL
        /// gives the name "CLSEL", fails every earlier test, and sets CLSELRegister to (CLSEL)2,
        /// which raises PropertyChanged.
        /// </summary>
        private void RegisterValueChanged<T>(byte value)
        {
            // Only the simple type name is compared, not the namespace, so two register types with
            // the same name would select the same branch.
            var type = typeof(T).Name;
            #region Updated Register Methods
            #region Setting new @"SLMD" register value
            // Casting a byte to an enum does not check that the value is a defined member, so an
            // undefined byte is stored as it is. Each else joins the next if, and the lone
            // semicolon after the last else ends the chain as an empty statement.
            if (type == typeof(SLMD).Name) SLMDRegister = (SLMD)value; else
			#endregion Setting new @"SLMD" register value
			#region Setting new @"WINDSEL" register value
			if (type == typeof(WINDSEL).Name) WINDSELRegister = (WINDSEL)value; else
			#endregion Setting new @"WINDSEL" register value
			#region Setting new @"MSKRST0_6" register value
			if (type == typeof(MSKRST0_6).Name) MSKRST0_6Register = (MSKRST0_6)value; else
			#endregion Setting new @"MSKRST0_6" register value
			#region Setting new @"MSKRST1_6" register value
			if (type == typeof(MSKRST1_6).Name) MSKRST1_6Register = (MSKRST1_6)value; else
			#endregion Setting new @"MSKRST1_6" register value
			#region Setting new @"MSKRSTNUM0_INI" register value
			if (type == typeof(MSKRSTNUM0_INI).Name) MSKRSTNUM0_INIRegister = (MSKRSTNUM0_INI)value; else
			#endregion Setting new @"MSKRSTNUM0_INI" register value
			#region Setting new @"MSKRSTNUM1_INI" register value
			if (type == typeof(MSKRSTNUM1_INI).Name) MSKRSTNUM1_INIRegister = (MSKRSTNUM1_INI)value; else
			#endregion Setting new @"MSKRSTNUM1_INI" register value
			#region Setting new @"MSKRSTNUM0_THR" register value
			if (type == typeof(MSKRSTNUM0_THR).Name) MSKRSTNUM0_THRRegister = (MSKRSTNUM0_THR)value; else
			#endregion Setting new @"MSKRSTNUM0_THR" register value
			#region Setting new @"MSKRSTNUM1_THR" register value
			if (type == typeof(MSKRSTNUM1_THR).Name) MSKRSTNUM1_THRRegister = (MSKRSTNUM1_THR)value; else
			#endregion Setting new @"MSKRSTNUM1_THR" register value
			#region Setting new @"MSKRSTNUM0_TWO" register value
			if (type == typeof(MSKRSTNUM0_TWO).Name) MSKRSTNUM0_TWORegister = (MSKRSTNUM0_TWO)value; else
			#endregion Setting new @"MSKRSTNUM0_TWO" register value
			#region Setting new @"MSKRSTNUM1_TWO" register value
			if (type == typeof(MSKRSTNUM1_TWO).Name) MSKRSTNUM1_TWORegister = (MSKRSTNUM1_TWO)value; else
			#endregion Setting new @"MSKRSTNUM1_TWO" register value
			#region Setting new @"MSKRSTNUM0_ONE" register value
			if (type == typeof(MSKRSTNUM0_ONE).Name) MSKRSTNUM0_ONERegister = (MSKRSTNUM0_ONE)value; else
			#endregion Setting new @"MSKRSTNUM0_ONE" register value
			#region Setting new @"MSKRSTNUM1_ONE" register value
			if (type == typeof(MSKRSTNUM1_ONE).Name) MSKRSTNUM1_ONERegister = (MSKRSTNUM1_ONE)value; else
			#endregion Setting new @"MSKRSTNUM1_ONE" register value
			#region Setting new @"LASET_L" register value
			if (type == typeof(LASET_L).Name) LASET_LRegister = value; else
			#endregion Setting new @"LASET_L" register value
			#region Setting new @"LASET_H" register value
			if (type == typeof(LASET_H).Name) LASET_HRegister = value; else
			#endregion Setting new @"LASET_H" register value
			#region Setting new @"LASET_LIM" register value
			if (type == typeof(LASET_LIM).Name) LASET_LIMRegister = value; else
			#endregion Setting new @"LASET_LIM" register value
			#region Setting new @"CLSEL" register value
			if (type == typeof(CLSEL).Name) CLSELRegister = (CLSEL)value; else
			#endregion Setting new @"CLSEL" register value
			#region Setting new @"OCSEL" register value
			if (type == typeof(OCSEL).Name) OCSELRegister = (OCSEL)value; else
			#endregion Setting new @"OCSEL" register value
			#region Setting new @"CLDWNOFF" register value
			if (type == typeof(CLDWNOFF).Name) CLDWNOFFRegister = (CLDWNOFF)value; else
			#endregion Setting new @"CLDWNOFF" register value
			#region Setting new @"CLMSPD" register value
			if (type == typeof(CLMSPD).Name) CLMSPDRegister = (CLMSPD)value; else
			#endregion Setting new @"CLMSPD" register value
			#region Setting new @"FDTI" register value
			if (type == typeof(FDTI).Name) FDTIRegister = value; else
			#endregion Setting new @"FDTI" register value
			#region Setting new @"CLMASK" register value
			if (type == typeof(CLMASK).Name) CLMASKRegister = (CLMASK)value; else
			#endregion Setting new @"CLMASK" register value
			#region Setting new @"OCMASK" register value
			if (type == typeof(OCMASK).Name) OCMASKRegister = (OCMASK)value; else
			#endregion Setting new @"OCMASK" register value
			#region Setting new @"SROFFT" register value
			if (type == typeof(SROFFT).Name) SROFFTRegister = (SROFFT)value; else
			#endregion Setting new @"SROFFT" register value
			#region Setting new @"CRMASK" register value
			if (type == typeof(CRMASK).Name) CRMASKRegister = (CRMASK)value; else
			#endregion Setting new @"CRMASK" register value
			#region Setting new @"ATSYNCOFF" register value
			if (type == typeof(ATSYNCOFF).Name) ATSYNCOFFRegister = (ATSYNCOFF)value; else
			#endregion Setting new @"ATSYNCOFF" register value
			#region Setting new @"SYNCEN" register value
			if (type == typeof(SYNCEN).Name) SYNCENRegister = (SYNCEN)value; else
			#endregion Setting new @"SYNCEN" register value
			#endregion Updated Register Methods
			;
		}
	}
}
