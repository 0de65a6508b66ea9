// Stand-in for Telerik UI for WPF (RadObservableCollection): an ObservableCollection whose change
// notifications can be held back and then raised once as a reset.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Telerik.Windows.Data
{
    public class RadObservableCollection<T> : ObservableCollection<T>
    {
        private bool _suspended;

        public void SuspendNotifications()
        {
            _suspended = true;
        }

        public void ResumeNotifications()
        {
            _suspended = false;
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!_suspended)
                base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (!_suspended)
                base.OnPropertyChanged(e);
        }
    }
}
