using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Core.IViewManagement;
using BriraVo.Core.MVVM;
using BriraVo.Platforms.LV8907.Data.SubmoduleConfiguration;
using BriraVo.Platforms.LV8907.Events;
using BriraVo.Platforms.LV8907.Subplatforms;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Unity;

namespace BriraVo
{
    /// <summary>
    /// What the main window offers beside the panels it hosts: the log menu, the board profiles,
    /// the tabs and the busy overlay.
    /// </summary>
    public class ShellViewModel : BindableBase
    {
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISubplatformProvider _subplatformProvider;
        private SubplatformConfigurationData _selectedSubplatform;
        private ViewItemInfo _selectedTab;
        private IViewModel _currentTab;
        private bool _isProfileApplied;
        private bool _isOnline;
        private bool _isBusy;
        private string _busyMessage;

        public ShellViewModel(IUnityContainer container, IEventAggregator eventAggregator, ISubplatformProvider subplatformProvider, ITabsProvider tabsProvider)
        {
            _container = container;
            _eventAggregator = eventAggregator;
            _subplatformProvider = subplatformProvider;

            ClearLogCommand = new DelegateCommand(() => eventAggregator.GetEvent<ClearLogEvent>().Publish(null));
            ExportLogCommand = new DelegateCommand(() => eventAggregator.GetEvent<ExportLogEvent>().Publish(null));

            Subplatforms = new ObservableCollection<SubplatformConfigurationData>(subplatformProvider.GetSubplatformsData());
            Tabs = tabsProvider.GetTabs().ToList();

            eventAggregator.GetEvent<DeviceOnlineChangedEvent>().Subscribe(isOnline => _isOnline = isOnline);
            eventAggregator.GetEvent<BusyIndicatorValueChangedEvent>().Subscribe(BusyIndicatorValueChanged);
        }

        public ICommand ClearLogCommand { get; private set; }

        public ICommand ExportLogCommand { get; private set; }

        public ObservableCollection<SubplatformConfigurationData> Subplatforms { get; private set; }

        /// <summary>
        /// Choosing a profile applies it; once applied, the panels hear of it and the shown tab is
        /// built anew for it.
        /// </summary>
        public SubplatformConfigurationData SelectedSubplatform
        {
            get { return _selectedSubplatform; }
            set
            {
                _selectedSubplatform = value;
                OnPropertyChanged(() => SelectedSubplatform);
                if (value == null || !_subplatformProvider.PrepareConfiguration(value))
                    return;

                _isProfileApplied = true;
                _eventAggregator.GetEvent<SubplatformChangedEvent>().Publish(value);
                if (SelectedTab != null)
                    ShowTab(SelectedTab);
            }
        }

        public IList<ViewItemInfo> Tabs { get; private set; }

        /// <summary>
        /// The tab's view model is made when the tab is shown and unloaded when it is left. The
        /// tabs work on the applied profile, so none is made before a profile is chosen.
        /// </summary>
        public ViewItemInfo SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                _selectedTab = value;
                OnPropertyChanged(() => SelectedTab);
                ShowTab(value);
            }
        }

        public IView CurrentTabView
        {
            get { return _currentTab?.View; }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                OnPropertyChanged(() => IsBusy);
            }
        }

        public string BusyMessage
        {
            get { return _busyMessage; }
            private set
            {
                _busyMessage = value;
                OnPropertyChanged(() => BusyMessage);
            }
        }

        private void ShowTab(ViewItemInfo tab)
        {
            (_currentTab as ITab)?.Unload();
            _currentTab = tab == null || !_isProfileApplied ? null : (IViewModel)_container.Resolve<object>(tab.ViewModelId);
            OnPropertyChanged(() => CurrentTabView);

            // A tab made while the board is online has missed the online event; it alone is told
            // so it asks for its values.
            if (_isOnline)
                (_currentTab as ITab)?.DeviceOnlineChanged(true);
        }

        private void BusyIndicatorValueChanged(BusyIndicatorData data)
        {
            BusyMessage = data.Message;
            IsBusy = data.IsBusy;
        }
    }
}
