namespace BriraVo.Core.MVVM
{
    /// <summary>
    /// Defines base interface for all view models
    /// </summary>
    public interface IViewModel
    {
        /// <summary>
        /// Read-only caption shown for this view model.
        /// </summary>
        string Header { get; }

        /// <summary>
        /// Stores a reference to view that is associated with this view model
        /// </summary>
        IView View { get; set; }
    }
}
