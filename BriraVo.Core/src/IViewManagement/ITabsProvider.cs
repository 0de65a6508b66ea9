using System.Collections.Generic;

namespace BriraVo.Core.IViewManagement
{
    /// <summary>
    /// Defines methods for getting and registration all tabs available in the application
    /// </summary>
    public interface ITabsProvider
    {
        /// <summary>
        /// Returns the tabs registered so far, so RegisterTabs is expected to run first.
        /// </summary>
        IEnumerable<ViewItemInfo> GetTabs();
        IEnumerable<ViewItemInfo> GetSubmoduleTabs(IEnumerable<string> listOfId);
        void RegisterTabs();
    }
}
