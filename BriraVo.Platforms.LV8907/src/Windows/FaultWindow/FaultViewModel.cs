/*
 * Keeps a local copy of each fault and protection register field as a bindable property and moves
 * these values between the board and the view. Reading starts in UpdateValues with a publish
 * request. The values come back as one RegisterValueChangedEvent<T> per field type, and
 * RegisterValueChanged<T> routes each to its property by type name. Writing goes through
 * UpdateAction, which packs every property into one TypedRegister list for a group command and
 * then sends WDTSEL again on its own. The field list, the TypedRegister list, both subscription
 * methods and the routing branches name the same types in the same order and must be kept in step.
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

namespace BriraVo.Platforms.LV8907.Windows.FaultWindow
{
    /// <summary>
    /// Tab view model for the fault and protection settings. It mirrors the fields that
    /// PublishFaultRegistersValuesCommand publishes and writes them back in UpdateAction.
    /// </summary>
    public class FaultViewModel : TabViewModelBase
    {
        /// <summary>
        /// Channel for every outgoing command: the publish request in UpdateValues and both writes
        /// in UpdateAction. It is set once in the constructor and never replaced.
        /// </summary>
        private readonly ICurrentPlatform _currentPlatform;
        /// <summary>
        /// Backing fields, one per register field type, in the same order as the properties, the
        /// TypedRegister list and the subscriptions. Each holds whatever was last received from the
        /// board or entered in the view, and starts at the default value of its type until the
        /// first event for it arrives.
        /// </summary>
        private WDTSEL0 _wdtsel0Register;
        private WDTSEL1 _wdtsel1Register;
        private RCVTM _rcvtmRegister;
        private VDHOVPEN _vdhovpenRegister;
        private OOPOEN _oopoenRegister;
        private CLDOEN _cldoenRegister;
        private FGERACCEN _fgeraccenRegister;
        private RCSMPMD _rcsmpmdRegister;
        private RCSMPEN _rcsmpenRegister;
        private OPDTM _opdtmRegister;
        private FGERDECEN _fgerdecenRegister;
        private FGERDEC _fgerdecRegister;
        private FGERACC _fgeraccRegister;
        private FSPDTM _fspdtmRegister;
        private OVPMASK _ovpmaskRegister;
        private PPDOSEL _ppdoselRegister;
        private FSCDT _fscdtRegister;
        private FSCDL _fscdlRegister;
        private CPTM _cptmRegister;
        private THTH _ththRegister;
        private TSTS _tstsRegister;
        private WDTEN _wdtenRegister;
        /// <summary>
        /// Stored as a plain byte, while every other field uses its own type; the WDT type serves
        /// only as the key for the event subscription and the TypedRegister entry.
        /// </summary>
        private byte _wdtRegister;
        private VCLVPEN _vclvpenRegister;
        private CPEN _cpenRegister;
        private THWEN _thwenRegister;
        private THPEN _thpenRegister;
        private FSPEN _fspenRegister;
        private OVPEN _ovpenRegister;
        private OCPEN _ocpenRegister;
        private DIAGSEL _diagselRegister;
        private CPLT _cpltRegister;
        private FSPLT _fspltRegister;
        private OCPLT _ocpltRegister;
        private DLTO _dltoRegister;
        private WDTSEL _wdtselRegister;

        /// <summary>
        /// Every property follows this pattern: the setter stores the value and raises a change
        /// notification without comparing it to the old one, so a repeated event with an unchanged
        /// value still refreshes the binding. Values from the board reach these setters through
        /// RegisterValueChanged&lt;T&gt;, edits from the view through the binding, and both land in
        /// the same field that UpdateAction later sends.
        /// </summary>
        public WDTSEL0 WDTSEL0Register { get { return _wdtsel0Register; } set { _wdtsel0Register = value; OnPropertyChanged(() => WDTSEL0Register); } }

        public WDTSEL1 WDTSEL1Register { get { return _wdtsel1Register; } set { _wdtsel1Register = value; OnPropertyChanged(() => WDTSEL1Register); } }

        public RCVTM RCVTMRegister { get { return _rcvtmRegister; } set { _rcvtmRegister = value; OnPropertyChanged(() => RCVTMRegister); } }

        public VDHOVPEN VDHOVPENRegister { get { return _vdhovpenRegister; } set { _vdhovpenRegister = value; OnPropertyChanged(() => VDHOVPENRegister); } }

        public OOPOEN OOPOENRegister { get { return _oopoenRegister; } set { _oopoenRegister = value; OnPropertyChanged(() => OOPOENRegister); } }

        public CLDOEN CLDOENRegister { get { return _cldoenRegister; } set { _cldoenRegister = value; OnPropertyChanged(() => CLDOENRegister); } }

        public FGERACCEN FGERACCENRegister { get { return _fgeraccenRegister; } set { _fgeraccenRegister = value; OnPropertyChanged(() => FGERACCENRegister); } }

        public RCSMPMD RCSMPMDRegister { get { return _rcsmpmdRegister; } set { _rcsmpmdRegister = value; OnPropertyChanged(() => RCSMPMDRegister); } }

        public RCSMPEN RCSMPENRegister { get { return _rcsmpenRegister; } set { _rcsmpenRegister = value; OnPropertyChanged(() => RCSMPENRegister); } }

        public OPDTM OPDTMRegister { get { return _opdtmRegister; } set { _opdtmRegister = value; OnPropertyChanged(() => OPDTMRegister); } }

        public FGERDECEN FGERDECENRegister { get { return _fgerdecenRegister; } set { _fgerdecenRegister = value; OnPropertyChanged(() => FGERDECENRegister); } }

        public FGERDEC FGERDECRegister { get { return _fgerdecRegister; } set { _fgerdecRegister = value; OnPropertyChanged(() => FGERDECRegister); } }

        public FGERACC FGERACCRegister { get { return _fgeraccRegister; } set { _fgeraccRegister = value; OnPropertyChanged(() => FGERACCRegister); } }

        public FSPDTM FSPDTMRegister { get { return _fspdtmRegister; } set { _fspdtmRegister = value; OnPropertyChanged(() => FSPDTMRegister); } }

        public OVPMASK OVPMASKRegister { get { return _ovpmaskRegister; } set { _ovpmaskRegister = value; OnPropertyChanged(() => OVPMASKRegister); } }

        public PPDOSEL PPDOSELRegister { get { return _ppdoselRegister; } set { _ppdoselRegister = value; OnPropertyChanged(() => PPDOSELRegister); } }

        public FSCDT FSCDTRegister { get { return _fscdtRegister; } set { _fscdtRegister = value; OnPropertyChanged(() => FSCDTRegister); } }

        public FSCDL FSCDLRegister { get { return _fscdlRegister; } set { _fscdlRegister = value; OnPropertyChanged(() => FSCDLRegister); } }

        public CPTM CPTMRegister { get { return _cptmRegister; } set { _cptmRegister = value; OnPropertyChanged(() => CPTMRegister); } }

        public THTH THTHRegister { get { return _ththRegister; } set { _ththRegister = value; OnPropertyChanged(() => THTHRegister); } }

        public TSTS TSTSRegister { get { return _tstsRegister; } set { _tstsRegister = value; OnPropertyChanged(() => TSTSRegister); } }

        public WDTEN WDTENRegister { get { return _wdtenRegister; } set { _wdtenRegister = value; OnPropertyChanged(() => WDTENRegister); } }

        /// <summary>
        /// A byte, so CreateRegistersCollection puts it into the list as it is and the WDT branch
        /// of RegisterValueChanged&lt;T&gt; assigns the received value without a cast.
        /// </summary>
        public byte WDTRegister { get { return _wdtRegister; } set { _wdtRegister = value; OnPropertyChanged(() => WDTRegister); } }

        public VCLVPEN VCLVPENRegister { get { return _vclvpenRegister; } set { _vclvpenRegister = value; OnPropertyChanged(() => VCLVPENRegister); } }

        public CPEN CPENRegister { get { return _cpenRegister; } set { _cpenRegister = value; OnPropertyChanged(() => CPENRegister); } }

        public THWEN THWENRegister { get { return _thwenRegister; } set { _thwenRegister = value; OnPropertyChanged(() => THWENRegister); } }

        public THPEN THPENRegister { get { return _thpenRegister; } set { _thpenRegister = value; OnPropertyChanged(() => THPENRegister); } }

        public FSPEN FSPENRegister { get { return _fspenRegister; } set { _fspenRegister = value; OnPropertyChanged(() => FSPENRegister); } }

        public OVPEN OVPENRegister { get { return _ovpenRegister; } set { _ovpenRegister = value; OnPropertyChanged(() => OVPENRegister); } }

        public OCPEN OCPENRegister { get { return _ocpenRegister; } set { _ocpenRegister = value; OnPropertyChanged(() => OCPENRegister); } }

        public DIAGSEL DIAGSELRegister { get { return _diagselRegister; } set { _diagselRegister = value; OnPropertyChanged(() => DIAGSELRegister); } }

        public CPLT CPLTRegister { get { return _cpltRegister; } set { _cpltRegister = value; OnPropertyChanged(() => CPLTRegister); } }

        public FSPLT FSPLTRegister { get { return _fspltRegister; } set { _fspltRegister = value; OnPropertyChanged(() => FSPLTRegister); } }

        public OCPLT OCPLTRegister { get { return _ocpltRegister; } set { _ocpltRegister = value; OnPropertyChanged(() => OCPLTRegister); } }

        public DLTO DLTORegister { get { return _dltoRegister; } set { _dltoRegister = value; OnPropertyChanged(() => DLTORegister); } }

        /// <summary>
        /// The only property that UpdateAction sends twice: once inside the group list and once
        /// more, cast to uint, in SetWDTSELCommand.
        /// </summary>
        public WDTSEL WDTSELRegister { get { return _wdtselRegister; } set { _wdtselRegister = value; OnPropertyChanged(() => WDTSELRegister); } }

        /// <summary>
        /// The view and the event aggregator go to the base class; only the platform is kept here,
        /// for sending commands.
        /// </summary>
        public FaultViewModel(FaultView view, IEventAggregator eventAggregator, ICurrentPlatform currentPlatform)
            : base(view, eventAggregator)
        {
            // Assigned before Init() so that any override Init reaches, such as UpdateValues,
            // finds the platform set rather than null.
            _currentPlatform = currentPlatform;

            // Last step of the constructor; unlike MotorParametersViewModel, this constructor does
            // not call UpdateValues itself.
            Init();
        }

        public override string Header
        {
            // Fixed text; it does not depend on the platform or on any register value.
            get { return "Fault"; }
        }

        /// <summary>
        /// Snapshots the current property values into a new list, one TypedRegister per field in
        /// field order, pairing each type with its value cast to byte. It reads the properties at
        /// call time, so whatever the view holds at that moment is what gets sent. For example,
        /// with THTHRegister holding a value whose byte cast is 3, the THTH entry carries Type =
        /// typeof(THTH) and Value = 3.
        /// </summary>
        private IEnumerable<TypedRegister> CreateRegistersCollection()
        {
            // WDT is the single entry without a cast, because its property is already a byte. A
            // type left out of this list is never written by UpdateAction, even if its property is
            // shown and edited.
            return new List<TypedRegister>
            {
                new TypedRegister { Type = typeof(WDTSEL0), Value = (byte)WDTSEL0Register },
                new TypedRegister { Type = typeof(WDTSEL1), Value = (byte)WDTSEL1Register },
                new TypedRegister { Type = typeof(RCVTM), Value = (byte)RCVTMRegister },
                new TypedRegister { Type = typeof(VDHOVPEN), Value = (byte)VDHOVPENRegister },
                new TypedRegister { Type = typeof(OOPOEN), Value = (byte)OOPOENRegister },
                new TypedRegister { Type = typeof(CLDOEN), Value = (byte)CLDOENRegister },
                new TypedRegister { Type = typeof(FGERACCEN), Value = (byte)FGERACCENRegister },
                new TypedRegister { Type = typeof(RCSMPMD), Value = (byte)RCSMPMDRegister },
                new TypedRegister { Type = typeof(RCSMPEN), Value = (byte)RCSMPENRegister },
                new TypedRegister { Type = typeof(OPDTM), Value = (byte)OPDTMRegister },
                new TypedRegister { Type = typeof(FGERDECEN), Value = (byte)FGERDECENRegister },
                new TypedRegister { Type = typeof(FGERDEC), Value = (byte)FGERDECRegister },
                new TypedRegister { Type = typeof(FGERACC), Value = (byte)FGERACCRegister },
                new TypedRegister { Type = typeof(FSPDTM), Value = (byte)FSPDTMRegister },
                new TypedRegister { Type = typeof(OVPMASK), Value = (byte)OVPMASKRegister },
                new TypedRegister { Type = typeof(PPDOSEL), Value = (byte)PPDOSELRegister },
                new TypedRegister { Type = typeof(FSCDT), Value = (byte)FSCDTRegister },
                new TypedRegister { Type = typeof(FSCDL), Value = (byte)FSCDLRegister },
                new TypedRegister { Type = typeof(CPTM), Value = (byte)CPTMRegister },
                new TypedRegister { Type = typeof(THTH), Value = (byte)THTHRegister },
                new TypedRegister { Type = typeof(TSTS), Value = (byte)TSTSRegister },
                new TypedRegister { Type = typeof(WDTEN), Value = (byte)WDTENRegister },
                new TypedRegister { Type = typeof(WDT), Value = WDTRegister },
                new TypedRegister { Type = typeof(VCLVPEN), Value = (byte)VCLVPENRegister },
                new TypedRegister { Type = typeof(CPEN), Value = (byte)CPENRegister },
                new TypedRegister { Type = typeof(THWEN), Value = (byte)THWENRegister },
                new TypedRegister { Type = typeof(THPEN), Value = (byte)THPENRegister },
                new TypedRegister { Type = typeof(FSPEN), Value = (byte)FSPENRegister },
                new TypedRegister { Type = typeof(OVPEN), Value = (byte)OVPENRegister },
                new TypedRegister { Type = typeof(OCPEN), Value = (byte)OCPENRegister },
                new TypedRegister { Type = typeof(DIAGSEL), Value = (byte)DIAGSELRegister },
                new TypedRegister { Type = typeof(CPLT), Value = (byte)CPLTRegister },
                new TypedRegister { Type = typeof(FSPLT), Value = (byte)FSPLTRegister },
                new TypedRegister { Type = typeof(OCPLT), Value = (byte)OCPLTRegister },
                new TypedRegister { Type = typeof(DLTO), Value = (byte)DLTORegister },
                new TypedRegister { Type = typeof(WDTSEL), Value = (byte)WDTSELRegister },
            };
        }

        /// <summary>
        /// Only sends the publish request and changes nothing itself. The properties change later,
        /// in the RegisterValueChanged&lt;T&gt; handlers, so a refresh shows up only while the
        /// subscriptions from SubscribeEvents are in place.
        /// </summary>
        protected override void UpdateValues()
        {
            // A new command object is created for each request and is built with no arguments.
            _currentPlatform.Send(new PublishFaultRegistersValuesCommand());
        }

        /// <summary>
        /// Pushes the view's values to the board. Three steps run in order: the base
        /// implementation, the group write, then the separate WDTSEL write; both commands read the
        /// properties as they stand at this call.
        /// </summary>
        protected override void UpdateAction()
        {
            // Runs before either send, so whatever the base class does at update time happens
            // before the board receives the new values.
            base.UpdateAction();

            // CreateRegistersCollection already returns a new List, so ToList makes a second copy.
            // The command receives all field values in one collection rather than one command per
            // field.
            _currentPlatform.Send(new SetRegistersGroupValuesCommand(CreateRegistersCollection().ToList()));
            // WDTSEL goes out a second time here, as a uint, after the group command has been
            // sent, so in send order it follows the group write.
            _currentPlatform.Send(new SetWDTSELCommand((uint)WDTSELRegister));
        }

        /// <summary>
        /// Subscribes one closed generic handler per field type. Each
        /// RegisterValueChangedEvent&lt;T&gt; is a separate event, so a type missing here never
        /// updates its property.
        /// </summary>
        protected override void SubscribeEvents()
        {
            // With this Subscribe overload Prism calls the handler on the thread that publishes
            // the event and keeps only a weak reference to it. The property setters and their
            // change notifications therefore run on the publishing thread.
            EventAggregator.GetEvent<RegisterValueChangedEvent<WDTSEL0>>().Subscribe(RegisterValueChanged<WDTSEL0>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<WDTSEL1>>().Subscribe(RegisterValueChanged<WDTSEL1>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<RCVTM>>().Subscribe(RegisterValueChanged<RCVTM>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<VDHOVPEN>>().Subscribe(RegisterValueChanged<VDHOVPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OOPOEN>>().Subscribe(RegisterValueChanged<OOPOEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLDOEN>>().Subscribe(RegisterValueChanged<CLDOEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGERACCEN>>().Subscribe(RegisterValueChanged<FGERACCEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<RCSMPMD>>().Subscribe(RegisterValueChanged<RCSMPMD>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<RCSMPEN>>().Subscribe(RegisterValueChanged<RCSMPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OPDTM>>().Subscribe(RegisterValueChanged<OPDTM>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGERDECEN>>().Subscribe(RegisterValueChanged<FGERDECEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGERDEC>>().Subscribe(RegisterValueChanged<FGERDEC>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGERACC>>().Subscribe(RegisterValueChanged<FGERACC>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FSPDTM>>().Subscribe(RegisterValueChanged<FSPDTM>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OVPMASK>>().Subscribe(RegisterValueChanged<OVPMASK>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PPDOSEL>>().Subscribe(RegisterValueChanged<PPDOSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FSCDT>>().Subscribe(RegisterValueChanged<FSCDT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FSCDL>>().Subscribe(RegisterValueChanged<FSCDL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<CPTM>>().Subscribe(RegisterValueChanged<CPTM>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<THTH>>().Subscribe(RegisterValueChanged<THTH>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TSTS>>().Subscribe(RegisterValueChanged<TSTS>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<WDTEN>>().Subscribe(RegisterValueChanged<WDTEN>);
            // WDT uses the same generic handler as the typed fields; its branch in
            // RegisterValueChanged<T> assigns the byte directly.
            EventAggregator.GetEvent<RegisterValueChangedEvent<WDT>>().Subscribe(RegisterValueChanged<WDT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<VCLVPEN>>().Subscribe(RegisterValueChanged<VCLVPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<CPEN>>().Subscribe(RegisterValueChanged<CPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<THWEN>>().Subscribe(RegisterValueChanged<THWEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<THPEN>>().Subscribe(RegisterValueChanged<THPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FSPEN>>().Subscribe(RegisterValueChanged<FSPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OVPEN>>().Subscribe(RegisterValueChanged<OVPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OCPEN>>().Subscribe(RegisterValueChanged<OCPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DIAGSEL>>().Subscribe(RegisterValueChanged<DIAGSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<CPLT>>().Subscribe(RegisterValueChanged<CPLT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FSPLT>>().Subscribe(RegisterValueChanged<FSPLT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OCPLT>>().Subscribe(RegisterValueChanged<OCPLT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DLTO>>().Subscribe(RegisterValueChanged<DLTO>);
            // WDTSEL is subscribed like the others; its value lands in the property that
            // UpdateAction sends twice.
            EventAggregator.GetEvent<RegisterValueChangedEvent<WDTSEL>>().Subscribe(RegisterValueChanged<WDTSEL>);
        }

        /// <summary>
        /// Mirrors SubscribeEvents type by type. Each call builds a new delegate for the same
        /// method and instance, which compares equal to the subscribed one, so Prism can find and
        /// remove it. A type missing here keeps its handler attached and goes on updating this view
        /// model.
        /// </summary>
        protected override void UnsubscribeEvents()
        {
            // Same order as in SubscribeEvents, so a missing pair shows up when the two lists are
            // read side by side.
            EventAggregator.GetEvent<RegisterValueChangedEvent<WDTSEL0>>().Unsubscribe(RegisterValueChanged<WDTSEL0>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<WDTSEL1>>().Unsubscribe(RegisterValueChanged<WDTSEL1>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<RCVTM>>().Unsubscribe(RegisterValueChanged<RCVTM>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<VDHOVPEN>>().Unsubscribe(RegisterValueChanged<VDHOVPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OOPOEN>>().Unsubscribe(RegisterValueChanged<OOPOEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<CLDOEN>>().Unsubscribe(RegisterValueChanged<CLDOEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGERACCEN>>().Unsubscribe(RegisterValueChanged<FGERACCEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<RCSMPMD>>().Unsubscribe(RegisterValueChanged<RCSMPMD>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<RCSMPEN>>().Unsubscribe(RegisterValueChanged<RCSMPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OPDTM>>().Unsubscribe(RegisterValueChanged<OPDTM>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGERDECEN>>().Unsubscribe(RegisterValueChanged<FGERDECEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGERDEC>>().Unsubscribe(RegisterValueChanged<FGERDEC>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGERACC>>().Unsubscribe(RegisterValueChanged<FGERACC>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FSPDTM>>().Unsubscribe(RegisterValueChanged<FSPDTM>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OVPMASK>>().Unsubscribe(RegisterValueChanged<OVPMASK>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PPDOSEL>>().Unsubscribe(RegisterValueChanged<PPDOSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FSCDT>>().Unsubscribe(RegisterValueChanged<FSCDT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FSCDL>>().Unsubscribe(RegisterValueChanged<FSCDL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<CPTM>>().Unsubscribe(RegisterValueChanged<CPTM>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<THTH>>().Unsubscribe(RegisterValueChanged<THTH>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TSTS>>().Unsubscribe(RegisterValueChanged<TSTS>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<WDTEN>>().Unsubscribe(RegisterValueChanged<WDTEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<WDT>>().Unsubscribe(RegisterValueChanged<WDT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<VCLVPEN>>().Unsubscribe(RegisterValueChanged<VCLVPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<CPEN>>().Unsubscribe(RegisterValueChanged<CPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<THWEN>>().Unsubscribe(RegisterValueChanged<THWEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<THPEN>>().Unsubscribe(RegisterValueChanged<THPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FSPEN>>().Unsubscribe(RegisterValueChanged<FSPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OVPEN>>().Unsubscribe(RegisterValueChanged<OVPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OCPEN>>().Unsubscribe(RegisterValueChanged<OCPEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DIAGSEL>>().Unsubscribe(RegisterValueChanged<DIAGSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<CPLT>>().Unsubscribe(RegisterValueChanged<CPLT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FSPLT>>().Unsubscribe(RegisterValueChanged<FSPLT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OCPLT>>().Unsubscribe(RegisterValueChanged<OCPLT>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DLTO>>().Unsubscribe(RegisterValueChanged<DLTO>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<WDTSEL>>().Unsubscribe(RegisterValueChanged<WDTSEL>);
        }

        /// <summary>
        /// Routes a field value to its property by the field type's simple name.
        /// </summary>
        private void RegisterValueChanged<T>(byte value)
        {
            // Only the simple type name is compared, without its namespace, so routing relies on
            // these names being distinct. The chain is checked from top to bottom and stops at the
            // first match, and a T with no branch is ignored silently. Example:
            // RegisterValueChanged<THTH>(5) sets regName to "THTH", passes the earlier branches,
            // then assigns the cast of 5 to THTHRegister, which raises its change notification.
            var regName = typeof(T).Name;
            // Each branch casts the byte to its property's type. A new field type needs a branch
            // here as well as an entry in the field list, in the TypedRegister list and in both
            // subscription methods.
            if (regName == typeof(WDTSEL0).Name)
                WDTSEL0Register = (WDTSEL0)value;
            else if (regName == typeof(WDTSEL1).Name)
                WDTSEL1Register = (WDTSEL1)value;
            else if (regName == typeof(RCVTM).Name)
                RCVTMRegister = (RCVTM)value;
            else if (regName == typeof(VDHOVPEN).Name)
                VDHOVPENRegister = (VDHOVPEN)value;
            else if (regName == typeof(OOPOEN).Name)
                OOPOENRegister = (OOPOEN)value;
            else if (regName == typeof(CLDOEN).Name)
                CLDOENRegister = (CLDOEN)value;
            else if (regName == typeof(FGERACCEN).Name)
                FGERACCENRegister = (FGERACCEN)value;
            else if (regName == typeof(RCSMPMD).Name)
                RCSMPMDRegister = (RCSMPMD)value;
            else if (regName == typeof(RCSMPEN).Name)
                RCSMPENRegister = (RCSMPEN)value;
            else if (regName == typeof(OPDTM).Name)
                OPDTMRegister = (OPDTM)value;
            else if (regName == typeof(FGERDECEN).Name)
                FGERDECENRegister = (FGERDECEN)value;
            else if (regName == typeof(FGERDEC).Name)
                FGERDECRegister = (FGERDEC)value;
            else if (regName == typeof(FGERACC).Name)
                FGERACCRegister = (FGERACC)value;
            else if (regName == typeof(FSPDTM).Name)
                FSPDTMRegister = (FSPDTM)value;
            else if (regName == typeof(OVPMASK).Name)
                OVPMASKRegister = (OVPMASK)value;
            else if (regName == typeof(PPDOSEL).Name)
                PPDOSELRegister = (PPDOSEL)value;
            else if (regName == typeof(FSCDT).Name)
                FSCDTRegister = (FSCDT)value;
            else if (regName == typeof(FSCDL).Name)
                FSCDLRegister = (FSCDL)value;
            else if (regName == typeof(CPTM).Name)
                CPTMRegister = (CPTM)value;
            else if (regName == typeof(THTH).Name)
                THTHRegister = (THTH)value;
            else if (regName == typeof(TSTS).Name)
                TSTSRegister = (TSTS)value;
            else if (regName == typeof(WDTEN).Name)
                WDTENRegister = (WDTEN)value;
            else if (regName == typeof(WDT).Name)
                WDTRegister = value;
            else if (regName == typeof(VCLVPEN).Name)
                VCLVPENRegister = (VCLVPEN)value;
            else if (regName == typeof(CPEN).Name)
                CPENRegister = (CPEN)value;
            else if (regName == typeof(THWEN).Name)
                THWENRegister = (THWEN)value;
            else if (regName == typeof(THPEN).Name)
                THPENRegister = (THPEN)value;
            else if (regName == typeof(FSPEN).Name)
                FSPENRegister = (FSPEN)value;
            else if (regName == typeof(OVPEN).Name)
                OVPENRegister = (OVPEN)value;
            else if (regName == typeof(OCPEN).Name)
                OCPENRegister = (OCPEN)value;
            else if (regName == typeof(DIAGSEL).Name)
                DIAGSELRegister = (DIAGSEL)value;
            else if (regName == typeof(CPLT).Name)
                CPLTRegister = (CPLT)value;
            else if (regName == typeof(FSPLT).Name)
                FSPLTRegister = (FSPLT)value;
            else if (regName == typeof(OCPLT).Name)
                OCPLTRegister = (OCPLT)value;
            else if (regName == typeof(DLTO).Name)
                DLTORegister = (DLTO)value;
            else if (regName == typeof(WDTSEL).Name)
                WDTSELRegister = (WDTSEL)value;
        }
    }
}
