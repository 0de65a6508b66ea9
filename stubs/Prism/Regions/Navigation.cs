// Stand-in for Prism (Prism.Regions navigation types): no Prism package is served here.
using System.Collections.Generic;

namespace Prism.Regions
{
    public interface INavigationAware
    {
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedTo(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public class NavigationContext
    {
        public NavigationParameters Parameters { get; set; }
    }

    /// <summary>
    /// A dictionary here, so adding the same key twice throws; Prism's NavigationParameters keeps
    /// duplicate keys.
    /// </summary>
    public class NavigationParameters : Dictionary<string, object>
    {
    }

    public interface IRegionMemberLifetime
    {
        bool KeepAlive { get; }
    }
}
