/*
 * Mirrors the speed-control registers of the device in bindable properties, reads them in through
 * event-aggregator subscriptions and writes them back as platform commands. UpdateValues asks the
 * platform to publish the current register values. The replies come back as events, and their
 * handlers store each value in the matching property. UpdateAction reads those same properties and
 * sends TAG_L, TAG_H, the six loop gains and a group of byte registers. The handler lists in
 * SubscribeEvents and UnsubscribeEvents hold the same pairs in the same order, so each one undoes
 * the other.
 */
using System.Collections.Generic;
using System.Linq;
using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Data.Registers;
using Prism.Events;
using BriraVo.Platforms.LV8907.Tabs;
using BriraVo.Platforms.LV8907.Events;
using PX = BriraVo.Platforms.LV8907.Data.Registers.PX;
using PG = BriraVo.Platforms.LV8907.Data.Registers.PG;
using IX = BriraVo.Platforms.LV8907.Data.Registers.IX;
using IG = BriraVo.Platforms.LV8907.Data.Registers.IG;
using TX = BriraVo.Platforms.LV8907.Data.Registers.TX;
using TG = BriraVo.Platforms.LV8907.Data.Registers.TG;

namespace BriraVo.Platforms.LV8907.Windows.PWMFGTWindow
{
    /// <summary>
    /// Tab view model whose property values are filled both by incoming register events and by the
    /// bound view, and are then written back to the device on update.
    /// </summary>
    public class PWMFGTViewModel : TabViewModelBase
    {
        private readonly ICurrentPlatform _currentPlatform;

        /// <summary>
        /// Holds a 15-bit value. Bits 0-7 come from TAG_L_0 and bits 8-14 from TAG_L_1, and
        /// TAG_LChangedEvent can replace the whole value at once. _tag_hRegister follows the same
        /// layout for TAG_H.
        /// </summary>
        private uint _tag_lRegister;

        private uint _tag_hRegister;

        private byte _duty_lRegister;

        private byte _duty_hRegister;

        /// <summary>
        /// Register fields of enum type are stored as typed values here and cast to byte only when
        /// a command or a TypedRegister is built from them.
        /// </summary>
        private DWNSET _dwnsetRegister;

        private SPCFG _spcfgRegister;

        private SCEN _scenRegister;

        private FLSEL _flselRegister;

        private ZPSEL _zpselRegister;

        private FGOF _fgofRegister;

        private FGSTBLMD _fgstblmdRegister;

        private TX _txRegister;

        private TG _tgRegister;

        private PX _pxRegister;

        private PG _pgRegister;

        private IX _ixRegister;

        private IG _igRegister;
        /// <summary>
        /// Every setter raises change notification, even when the new value equals the old one, so
        /// bound controls refresh on each incoming event.
        /// </summary>
        public uint TAG_LRegister { get { return _tag_lRegister; } set { _tag_lRegister = value; OnPropertyChanged(() => TAG_LRegister); } }

        public uint TAG_HRegister { get { return _tag_hRegister; } set { _tag_hRegister = value; OnPropertyChanged(() => TAG_HRegister); } }

        public byte DUTY_LRegister { get { return _duty_lRegister; } set { _duty_lRegister = value; OnPropertyChanged(() => DUTY_LRegister); } }

        public byte DUTY_HRegister { get { return _duty_hRegister; } set { _duty_hRegister = value; OnPropertyChanged(() => DUTY_HRegister); } }

        public DWNSET DWNSETRegister { get { return _dwnsetRegister; } set { _dwnsetRegister = value; OnPropertyChanged(() => DWNSETRegister); } }

        public SPCFG SPCFGRegister { get { return _spcfgRegister; } set { _spcfgRegister = value; OnPropertyChanged(() => SPCFGRegister); } }

        public SCEN SCENRegister { get { return _scenRegister; } set { _scenRegister = value; OnPropertyChanged(() => SCENRegister); } }

        public FLSEL FLSELRegister { get { return _flselRegister; } set { _flselRegister = value; OnPropertyChanged(() => FLSELRegister); } }

        public ZPSEL ZPSELRegister { get { return _zpselRegister; } set { _zpselRegister = value; OnPropertyChanged(() => ZPSELRegister); } }

        public FGOF FGOFRegister { get { return _fgofRegister; } set { _fgofRegister = value; OnPropertyChanged(() => FGOFRegister); } }

        public FGSTBLMD FGSTBLMDRegister { get { return _fgstblmdRegister; } set { _fgstblmdRegister = value; OnPropertyChanged(() => FGSTBLMDRegister); } }

        public TX TXRegister { get { return _txRegister; } set { _txRegister = value; OnPropertyChanged(() => TXRegister); } }

        public TG TGRegister { get { return _tgRegister; } set { _tgRegister = value; OnPropertyChanged(() => TGRegister); } }

        public PX PXRegister { get { return _pxRegister; } set { _pxRegister = value; OnPropertyChanged(() => PXRegister); } }

        public PG PGRegister { get { return _pgRegister; } set { _pgRegister = value; OnPropertyChanged(() => PGRegister); } }

        public IX IXRegister { get { return _ixRegister; } set { _ixRegister = value; OnPropertyChanged(() => IXRegister); } }

        public IG IGRegister { get { return _igRegister; } set { _igRegister = value; OnPropertyChanged(() => IGRegister); } }

        /// <summary>
        /// The platform is stored before Init runs, so it is already set if anything reached from
        /// Init sends a command.
        /// </summary>
        public PWMFGTViewModel(PWMFGTView view, IEventAggregator eventAggregator, ICurrentPlatform currentPlatform)
            :base(view,eventAggregator)
        {
            _currentPlatform = currentPlatform;

            Init();
        }

        /// <summary>
        /// Builds the batch for SetRegistersGroupValuesWithRECALCCommand: the two duty bytes and
        /// seven enum registers, each cast to byte and paired with its register type. TAG_L, TAG_H
        /// and the loop gains are not in this batch, because UpdateAction sends them with their own
        /// commands.
        /// </summary>
        private IEnumerable<TypedRegister> CreateRegistersCollection()
        {
            return new List<TypedRegister>
            {
                new TypedRegister { Type = typeof(DUTY_L), Value=DUTY_LRegister },
                new TypedRegister { Type = typeof(DUTY_H), Value=DUTY_HRegister },
                new TypedRegister { Type = typeof(DWNSET), Value=(byte)DWNSETRegister },
                new TypedRegister { Type = typeof(SPCFG), Value=(byte)SPCFGRegister },
                new TypedRegister { Type = typeof(SCEN), Value=(byte)SCENRegister },
                new TypedRegister { Type = typeof(FLSEL), Value=(byte)FLSELRegister },
                new TypedRegister { Type = typeof(ZPSEL), Value=(byte)ZPSELRegister },
                new TypedRegister { Type = typeof(FGOF), Value=(byte)FGOFRegister },
                new TypedRegister { Type = typeof(FGSTBLMD), Value=(byte)FGSTBLMDRegister },                
            };
        }

        /// <summary>
        /// Text shown as the tab caption.
        /// </summary>
        public override string Header
        {
            get 
            {
                return "Speed control";
            }
        }

        /// <summary>
        /// Sends the request without waiting for a result; the values arrive later through the
        /// events subscribed in SubscribeEvents.
        /// </summary>
        protected override void UpdateValues()
        {
            _currentPlatform.Send(new PublishPWMFGTTranslationRegistersValuesCommand());
        }

        /// <summary>
        /// Runs the base behaviour first and then sends commands in a fixed order: TAG_L, TAG_H,
        /// the loop gains, and last the grouped registers with RECALC. Each value is taken from the
        /// current property, so edits made in the view are what gets written.
        /// </summary>
        protected override void UpdateAction()
        {
            base.UpdateAction();

            _currentPlatform.Send(new SetTAG_LCommand(TAG_LRegister));
            _currentPlatform.Send(new SetTAG_HCommand(TAG_HRegister));
            // The gains are passed in the order PX, PG, IX, IG, TX, TG, each narrowed from its
            // enum to a byte. LoopGainValueChanged reads them back in the same order.
            _currentPlatform.Send(new SetLoopGainCommand((byte)PXRegister,(byte)PGRegister,(byte)IXRegister,(byte)IGRegister,(byte)TXRegister,(byte)TGRegister));

            // ToList turns the sequence into a concrete list before it goes into the command.
            _currentPlatform.Send(new SetRegistersGroupValuesWithRECALCCommand(CreateRegistersCollection().ToList()));
        }

        /// <summary>
        /// Replaces the whole TAG_L value at once. Unlike the byte events, this keeps no bits from
        /// the earlier value.
        /// </summary>
        private void TAG_LValueChanged(TAG_LData data)
        {
            TAG_LRegister = data.TagL;
        }

        private void TAG_HValueChanged(TAG_HData data)
        {
            TAG_HRegister = data.TagH;
        }

        /// <summary>
        /// Unpacks one loop-gain event into all six gain properties, so each of them raises its own
        /// change notification.
        /// </summary>
        private void LoopGainValueChanged(LoopGainData data)
        {
            PXRegister = (PX)data.GainPX;
            PGRegister = (PG)data.GainPG;
            IXRegister = (IX)data.GainIX;
            IGRegister = (IG)data.GainIG;
            TXRegister = (TX)data.GainTX;
            TGRegister = (TG)data.GainTG;
        }
        /// <summary>
        /// Each register type gets its own closed generic handler, RegisterValueChanged&lt;T&gt;,
        /// so one method can serve all byte-sized register events. A register added here must also
        /// be added to UnsubscribeEvents and handled in RegisterValueChanged. If it is missing from
        /// UnsubscribeEvents, the handler stays attached after unsubscription. If it is missing
        /// from RegisterValueChanged, its events are ignored.
        /// </summary>
        protected override void SubscribeEvents()
        {
            EventAggregator.GetEvent<TAG_LChangedEvent>().Subscribe(TAG_LValueChanged);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TAG_L_0>>().Subscribe(RegisterValueChanged<TAG_L_0>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TAG_L_1>>().Subscribe(RegisterValueChanged<TAG_L_1>);
            EventAggregator.GetEvent<TAG_HChangedEvent>().Subscribe(TAG_HValueChanged);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TAG_H_0>>().Subscribe(RegisterValueChanged<TAG_H_0>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TAG_H_1>>().Subscribe(RegisterValueChanged<TAG_H_1>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DUTY_L>>().Subscribe(RegisterValueChanged<DUTY_L>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DUTY_H>>().Subscribe(RegisterValueChanged<DUTY_H>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DWNSET>>().Subscribe(RegisterValueChanged<DWNSET>);
            EventAggregator.GetEvent<LoopGainChangedEvent>().Subscribe(LoopGainValueChanged);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PX>>().Subscribe(RegisterValueChanged<PX>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PG>>().Subscribe(RegisterValueChanged<PG>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<IX>>().Subscribe(RegisterValueChanged<IX>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<IG>>().Subscribe(RegisterValueChanged<IG>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TX>>().Subscribe(RegisterValueChanged<TX>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TG>>().Subscribe(RegisterValueChanged<TG>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<SPCFG>>().Subscribe(RegisterValueChanged<SPCFG>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<SCEN>>().Subscribe(RegisterValueChanged<SCEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FLSEL>>().Subscribe(RegisterValueChanged<FLSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<ZPSEL>>().Subscribe(RegisterValueChanged<ZPSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGOF>>().Subscribe(RegisterValueChanged<FGOF>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGSTBLMD>>().Subscribe(RegisterValueChanged<FGSTBLMD>);
        }

        /// <summary>
        /// Removes exactly the delegates added in SubscribeEvents. Each entry must name the same
        /// event type and the same method or generic instantiation, or the earlier subscription
        /// stays in place.
        /// </summary>
        protected override void UnsubscribeEvents()
        {
            EventAggregator.GetEvent<TAG_LChangedEvent>().Unsubscribe(TAG_LValueChanged);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TAG_L_0>>().Unsubscribe(RegisterValueChanged<TAG_L_0>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TAG_L_1>>().Unsubscribe(RegisterValueChanged<TAG_L_1>);
            EventAggregator.GetEvent<TAG_HChangedEvent>().Unsubscribe(TAG_HValueChanged);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TAG_H_0>>().Unsubscribe(RegisterValueChanged<TAG_H_0>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TAG_H_1>>().Unsubscribe(RegisterValueChanged<TAG_H_1>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DUTY_L>>().Unsubscribe(RegisterValueChanged<DUTY_L>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DUTY_H>>().Unsubscribe(RegisterValueChanged<DUTY_H>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DWNSET>>().Unsubscribe(RegisterValueChanged<DWNSET>);
            EventAggregator.GetEvent<LoopGainChangedEvent>().Unsubscribe(LoopGainValueChanged);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PX>>().Unsubscribe(RegisterValueChanged<PX>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<PG>>().Unsubscribe(RegisterValueChanged<PG>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<IX>>().Unsubscribe(RegisterValueChanged<IX>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<IG>>().Unsubscribe(RegisterValueChanged<IG>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TX>>().Unsubscribe(RegisterValueChanged<TX>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<TG>>().Unsubscribe(RegisterValueChanged<TG>);            
            EventAggregator.GetEvent<RegisterValueChangedEvent<SPCFG>>().Unsubscribe(RegisterValueChanged<SPCFG>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<SCEN>>().Unsubscribe(RegisterValueChanged<SCEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FLSEL>>().Unsubscribe(RegisterValueChanged<FLSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<ZPSEL>>().Unsubscribe(RegisterValueChanged<ZPSEL>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGOF>>().Unsubscribe(RegisterValueChanged<FGOF>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<FGSTBLMD>>().Unsubscribe(RegisterValueChanged<FGSTBLMD>);
        }

        /// <summary>
        /// Chooses the target property from the simple name of T, and the first matching branch
        /// wins. A T that matches none of the names falls through, and no property is changed.
        /// </summary>
        private void RegisterValueChanged<T>(byte value)
        {
            var regName = typeof(T).Name;
            // The tag halves are merged into the existing value instead of replacing it. For
            // example, with TAG_LRegister = 0x1234 and TAG_L_0 = 0xAB, the result is (0x1234 &
            // 0x7F00) | 0xAB = 0x12AB. With that and TAG_L_1 = 0xFF, it becomes (0xFF << 8) &
            // 0x7F00 = 0x7F00, OR 0xAB, giving 0x7FAB. The top bit of the high byte is dropped, so
            // the value never exceeds 0x7FFF.
            if (regName == typeof(DUTY_L).Name)
                DUTY_LRegister = value;
            else if (regName == typeof(DUTY_H).Name)
                DUTY_HRegister = value;
            else if (regName == typeof(TAG_L_0).Name)
                TAG_LRegister = ((TAG_LRegister & 0x7F00) | (value & 0x00FFu));
            else if (regName == typeof(TAG_L_1).Name)
                TAG_LRegister = ((TAG_LRegister & 0x00FF) | (((uint)value << 8) & 0x7F00));
            else if (regName == typeof(TAG_H_0).Name)
                TAG_HRegister = ((TAG_HRegister & 0x7F00) | (value & 0x00FFu));
            else if (regName == typeof(TAG_H_1).Name)
                TAG_HRegister = ((TAG_HRegister & 0x00FF) | (((uint)value << 8) & 0x7F00));
            else if (regName == typeof(DWNSET).Name)
                DWNSETRegister = (DWNSET)value;
            else if (regName == typeof(PX).Name)
                PXRegister = (PX)value;
            else if (regName == typeof(PG).Name)
                PGRegister = (PG)value;
            else if (regName == typeof(IX).Name)
                IXRegister = (IX)value;
            else if (regName == typeof(IG).Name)
                IGRegister = (IG)value;
            else if (regName == typeof(TX).Name)
                TXRegister = (TX)value;
            else if (regName == typeof(TG).Name)
                TGRegister = (TG)value;
            else if (regName == typeof(SPCFG).Name)
                SPCFGRegister = (SPCFG)value;
            else if (regName == typeof(SCEN).Name)
                SCENRegister = (SCEN)value;
            else if (regName == typeof(FLSEL).Name)
                FLSELRegister = (FLSEL)value;
            else if (regName == typeof(ZPSEL).Name)
                ZPSELRegister = (ZPSEL)value;
            else if (regName == typeof(FGOF).Name)
                FGOFRegister = (FGOF)value;
            else if (regName == typeof(FGSTBLMD).Name)
                FGSTBLMDRegister = (FGSTBLMD)value;
        }
    }
}
