using System.Collections.Generic;

namespace BriraVo.Core.IViewManagement
{
    /// <summary>
    /// Defines method for getting available views in the application
    /// </summary>
    public interface IViewsProvider
    {
        /// <summary>
        /// Returns all avalable views in the application
        /// </summary>
        /// <returns>Available view in application</returns>
        IEnumerable<ViewItemInfo> GetViews();
    }
}
