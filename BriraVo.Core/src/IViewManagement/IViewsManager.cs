using System.Collections.Generic;

namespace BriraVo.Core.IViewManagement
{
    /// <summary>
    /// Defines a method to register all available views
    /// </summary>
    public interface IViewsManager
    {
        /// <summary>
        /// Registers views so that menu items can be listed afterwards.
        /// </summary>
        void RegisterAllViews();
        IEnumerable<ViewItemInfo> GetItemsForMenu();
    }
}
