/*
 * Describes a view that can be registered. Each entry carries its header, its view model type, the
 * id used to register it, and whether it appears in the menu. The generic subclass fills in the
 * type from TViewModel, and ShowInMenu switches the menu flag on in a chained call.
 */
using System;
using BriraVo.Core.MVVM;

namespace BriraVo.Core.IViewManagement
{
    public abstract class ViewItemInfo
    {
        protected ViewItemInfo() { }

        protected ViewItemInfo(string header)
        {
            Header = header;
        }

        public string Header { get; protected set; }

        public string ViewModelId { get; protected set; }

        public Type ViewModelType { get; protected set; }

        public bool IsShownInMenu { get; protected set; }
    }

    public class ViewItemInfo<TViewModel> :
        ViewItemInfo where TViewModel : IViewModel
    {
        public ViewItemInfo(string header)
        {
            Header = header;
            ViewModelType = typeof(TViewModel);
            // The default id is the full type name, so a view model App.FooViewModel gets the id
            // "App.FooViewModel".
            ViewModelId = typeof(TViewModel).FullName;
        }

        public ViewItemInfo(string header, string id)
        {
            Header = header;
            ViewModelType = typeof(TViewModel);
            ViewModelId = id;
        }

        /// <summary>
        /// Returns the non-generic base type, so the result fits straight into a list of mixed
        /// ViewItemInfo entries.
        /// </summary>
        public ViewItemInfo ShowInMenu()
        {
            IsShownInMenu = true;
            return this;
        }
    }
}
