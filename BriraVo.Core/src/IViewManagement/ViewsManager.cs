/*
 * Gathers the view entries from every IViewsProvider held in the Unity container. RegisterAllViews
 * maps object to each view model type under its id, so resolving object by that name creates the
 * view model. GetItemsForMenu asks the providers again and keeps only the entries flagged for the
 * menu.
 */
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace BriraVo.Core.IViewManagement
{
    public class ViewsManager : IViewsManager
    {
        private readonly IUnityContainer _unityContainer;

        public ViewsManager(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
        }

        public void RegisterAllViews()
        {
            // Unity's ResolveAll returns only named registrations, so a provider registered
            // without a name is skipped.
            var viewItemInfos = _unityContainer.ResolveAll<IViewsProvider>().SelectMany(e => e.GetViews()).ToList();

            foreach (var viewItemInfo in viewItemInfos)
            {
                _unityContainer.RegisterType(typeof(object), viewItemInfo.ViewModelType, viewItemInfo.ViewModelId);
            }
        }

        public IEnumerable<ViewItemInfo> GetItemsForMenu()
        {
            return _unityContainer.ResolveAll<IViewsProvider>().SelectMany(e => 
                e.GetViews().Where(f => f.IsShownInMenu)).ToList();
        }
    }
}
