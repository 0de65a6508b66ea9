/*
 * Shows one fault flag per diagnostic type. The constructor fills Items with one DiagnosticItem
 * for each value of the DiagnosticType enum, and Init then subscribes to three events. A fault
 * event sets or clears the flag on the matching item, while a subplatform change or the device
 * going offline resets every raised flag. Dispose removes the same three subscriptions.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using Prism.Events;
using BriraVo.Core.MVVM;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Events;

namespace BriraVo.Platforms.LV8907.CommonWindows.DUTStatus
{
    public class DUTStatusViewModel : ViewModelBase, IDisposable
    {
        #region Private fields

        private ObservableCollection<DiagnosticItem> _items;

        #endregion

        #region Properties

        public ObservableCollection<DiagnosticItem> Items
        {
            get { return _items; }
            set
            {
                _items = value; 
                // Raising the change lets a bound view pick up a replaced collection; items added
                // to or removed from the collection are reported by the ObservableCollection
                // itself.
                OnPropertyChanged(()=>Items);
            }
        }

        #endregion
        #region Constructor
        public DUTStatusViewModel(DUTStatusView view, IEventAggregator eventAggregator) : base(view)
        {
            EventAggregator = eventAggregator;
            Items = new ObservableCollection<DiagnosticItem>();
            // Items must be filled before Init subscribes, because FaultAction looks items up by
            // type and would find nothing in an empty list.
            GenerateItems();
            Init();
        }
        #endregion

        public override string Header
        {
            get { return "DUT Status"; }
        }

        public void Init()
        {
            EventAggregator.GetEvent<DiagnosticItemFaultEvent>().Subscribe(FaultAction);
            EventAggregator.GetEvent<SubplatformChangedEvent>().Subscribe(ClearStates);
            EventAggregator.GetEvent<DeviceOnlineChangedEvent>().Subscribe(DeviceOnlineChangedAction);
        }

        private void DeviceOnlineChangedAction(bool isOnline)
        {
            if (isOnline)
                return;
            // Going offline drops every fault shown; going online changes nothing until new fault
            // events arrive.
            ClearStates(null);
        }

        /// <summary>
        /// The object parameter matches the SubplatformChangedEvent payload, which is ignored; null
        /// is passed when this is called from the offline handler.
        /// </summary>
        private void ClearStates(object o)
        {
            foreach (var diagnosticItem in Items.Where(e =>e.IsFault))
            {
                diagnosticItem.IsFault = false;
            }
        }

        private void FaultAction(DiagnosticEventData evt)
        {
            // Single throws if no item, or more than one, has the event's type; the items are
            // built from Enum.GetValues of the same enum.
            var diagnosticItem = Items.Single(e => e.Type == evt.Type);
            diagnosticItem.IsFault = evt.IsFault;
        }

        private void GenerateItems()
        {
            var diagnosticTypes =
                Enum.GetValues(typeof (DiagnosticType)).Cast<DiagnosticType>();
            foreach (var diagnosticType in diagnosticTypes)
            {
                Items.Add(new DiagnosticItem {Type = diagnosticType});
            }
        }

        public override bool KeepAlive
        {
            get { return false; }
        }

        public void Dispose()
        {
            EventAggregator.GetEvent<DiagnosticItemFaultEvent>().Unsubscribe(FaultAction);
            EventAggregator.GetEvent<DeviceOnlineChangedEvent>().Unsubscribe(DeviceOnlineChangedAction);
            EventAggregator.GetEvent<SubplatformChangedEvent>().Unsubscribe(ClearStates);
        }
    }
}
