/*
 * Base for Prism view models, combining property-change notification, navigation hooks and region
 * lifetime. Unity calls InjectReferences after the constructor has run, so the services are still
 * null inside any constructor. Every navigation to this view reuses the existing instance and
 * hands its parameters to Initialize.
 */
using System;
using Unity;
using BriraVo.Core.MessageBox;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Events;

namespace BriraVo.Core.MVVM
{
    public abstract class ViewModelBase : BindableBase, INavigationAware, IRegionMemberLifetime, IViewModel
    {
        protected Action _afterUpdateAction;

        public abstract string Header { get; }

        protected IMessageBoxService MessageBoxService { get; private set; }

        protected IRegionManager RegionManager { get; private set; }

        protected IEventAggregator EventAggregator { get; set; }

        [InjectionMethod]
        public void InjectReferences(IMessageBoxService messageBoxService, IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            MessageBoxService = messageBoxService;
            RegionManager = regionManager;
            EventAggregator = eventAggregator;
        }

        /// <summary>
        /// A null view leaves the view model unattached. Otherwise the two are linked both ways,
        /// because the View class's ViewModel setter assigns the view back and sets DataContext.
        /// </summary>
        protected ViewModelBase(IView view)
        {
            if (view != null)
            {
                View = view;
                View.ViewModel = this;
            }
        }

        bool INavigationAware.IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this instance for any navigation request instead of
            // creating a new one.
            return true;
        }

        void INavigationAware.OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        void INavigationAware.OnNavigatedTo(NavigationContext navigationContext)
        {
            Initialize(navigationContext.Parameters);
        }

        /// <summary>
        /// Override this to read navigation parameters. It runs on each OnNavigatedTo call, not
        /// only the first.
        /// </summary>
        protected virtual void Initialize(NavigationParameters navigationParameters)
        {
            return;
        }

        public IView View { get; set; }

        /// <summary>
        /// A value of true keeps the view in its region after it is deactivated.
        /// </summary>
        public virtual bool KeepAlive
        {
            get { return true; }
        }

        /// <summary>
        /// Only the stored reference changes here. A later call replaces the previous action.
        /// </summary>
        public void SetAfterUpdateAction(Action action)
        {
            _afterUpdateAction = action;
        }
        public void ClearAfterUpdateAction()
        {
            _afterUpdateAction = null;
        }
    }
}
