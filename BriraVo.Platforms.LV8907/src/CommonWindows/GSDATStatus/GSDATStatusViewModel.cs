/*
 * Holds the last reported value of six status registers for display, each as a nullable value
 * where null means no value is known. Init clears all six, then subscribes one generic handler per
 * register type to its RegisterValueChangedEvent, plus a handler for online changes. Each register
 * event carries a raw byte that the handler converts to the register type and stores in the
 * matching property, which notifies the view. Going offline resets all six to null, and Dispose
 * removes every subscription made in Init.
 */
using System;
using System.Linq.Expressions;
using Prism.Events;
using BriraVo.Core.MVVM;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;

namespace BriraVo.Platforms.LV8907.CommonWindows.GSDATStatus
{
    public class GSDATStatusViewModel : ViewModelBase, IDisposable
    {
        #region Private fields

        /// <summary>
        /// Null in any of these fields means no value has been received since start or since the
        /// device last went offline.
        /// </summary>
        private ORBEN? _orbenRegister;
        private SACF? _sacfRegister;
        private DIAGS? _diagsRegister;
        private LATCH? _latchRegister;
        private OBSY? _obsyRegister;
        private SMOD? _smodRegister;

        #endregion
        #region Properties

        public ORBEN? ORBENRegister
        {
            get { return _orbenRegister; }
            set
            {
                _orbenRegister = value;
                OnPropertyChanged(()=>ORBENRegister);
            }
        }
        public SACF? SACFRegister
        {
            get { return _sacfRegister; }
            set
            {
                _sacfRegister = value;
                OnPropertyChanged(() => SACFRegister);
            }
        }
        public DIAGS? DIAGSRegister
        {
            get { return _diagsRegister; }
            set
            {
                _diagsRegister = value;
                OnPropertyChanged(() => DIAGSRegister);
            }
        }
        public LATCH? LATCHRegister
        {
            get { return _latchRegister; }
            set
            {
                _latchRegister = value;
                OnPropertyChanged(() => LATCHRegister);
            }
        }
        public OBSY? OBSYRegister
        {
            get { return _obsyRegister; }
            set
            {
                _obsyRegister = value;
                OnPropertyChanged(() => OBSYRegister);
            }
        }
        public SMOD? SMODRegister
        {
            get { return _smodRegister; }
            set
            {
                _smodRegister = value;
                OnPropertyChanged(() => SMODRegister);
            }
        }

        #endregion
        #region Constructor
        public GSDATStatusViewModel(GSDATStatusView view, IEventAggregator eventAggregator) : base(view)
        {
            EventAggregator = eventAggregator;
            Init();
        }
       

        #endregion

        public override string Header
        {
            get { return string.Empty; }
        }

        public void Init()
        {
            // Clear also raises a change for every property, so bindings start from the empty
            // state before any register event arrives.
            Clear();

            SubscribeEvents();
            EventAggregator.GetEvent<DeviceOnlineChangedEvent>().Subscribe(DeviceOnlineChangedAction);
        }

        private void DeviceOnlineChangedAction(bool isOnline)
        {
            // Only the change to offline matters here; after a reconnect the values stay null
            // until new register events arrive.
            if (isOnline)
                return;
            Clear();
        }

        private void Clear()
        {
            ORBENRegister = null;
            SACFRegister = null;
            DIAGSRegister = null;
            LATCHRegister = null;
            OBSYRegister = null;
            SMODRegister = null;
        }

        public override bool KeepAlive
        {
            get { return false; }
        }

        public void Dispose()
        {
            // The online handler and all six register handlers subscribed in Init are removed
            // here.
            EventAggregator.GetEvent<DeviceOnlineChangedEvent>().Unsubscribe(DeviceOnlineChangedAction);
            UnsubscribeEvents();
        }

        #region Private methods

        private void SubscribeEvents()
        {
            // Each register type gets its own closed generic handler, so T tells the shared method
            // which property to update.
            EventAggregator.GetEvent<RegisterValueChangedEvent<ORBEN>>().Subscribe(RegisterValueChanged<ORBEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<SACF>>().Subscribe(RegisterValueChanged<SACF>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DIAGS>>().Subscribe(RegisterValueChanged<DIAGS>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<LATCH>>().Subscribe(RegisterValueChanged<LATCH>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OBSY>>().Subscribe(RegisterValueChanged<OBSY>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<SMOD>>().Subscribe(RegisterValueChanged<SMOD>);
        }
        private void UnsubscribeEvents()
        {
            // These delegates are built from the same methods on the same instance as in
            // SubscribeEvents, so they compare equal to the subscribed ones.
            EventAggregator.GetEvent<RegisterValueChangedEvent<ORBEN>>().Unsubscribe(RegisterValueChanged<ORBEN>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<SACF>>().Unsubscribe(RegisterValueChanged<SACF>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<DIAGS>>().Unsubscribe(RegisterValueChanged<DIAGS>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<LATCH>>().Unsubscribe(RegisterValueChanged<LATCH>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<OBSY>>().Unsubscribe(RegisterValueChanged<OBSY>);
            EventAggregator.GetEvent<RegisterValueChangedEvent<SMOD>>().Unsubscribe(RegisterValueChanged<SMOD>);
        }

        /// <summary>
        /// The register is chosen by comparing the simple type name of T with each register type;
        /// for example, a RegisterValueChangedEvent&lt;SACF&gt; carrying 0x05 converts 5 to SACF
        /// and stores it in SACFRegister. A type matching none of the six leaves every property
        /// unchanged.
        /// </summary>
        private void RegisterValueChanged<T>(byte value)
        {
            var name = typeof (T).Name;
            if (name == typeof (ORBEN).Name)
                ORBENRegister = (ORBEN)value;
            else if (name == typeof(SACF).Name)
                SACFRegister = (SACF)value;
            else if (name == typeof(DIAGS).Name)
                DIAGSRegister = (DIAGS)value;
            else if (name == typeof(LATCH).Name)
                LATCHRegister = (LATCH)value;
            else if (name == typeof(OBSY).Name)
                OBSYRegister = (OBSY)value;
            else if (name == typeof(SMOD).Name)
                SMODRegister = (SMOD)value;
        }

        #endregion
    }
}
