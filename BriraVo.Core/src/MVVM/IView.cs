namespace BriraVo.Core.MVVM
{
    /// <summary>
    /// Defines a base interface for all views
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Stores a reference to view model of this view
        /// </summary>
        IViewModel ViewModel { get; set; }
    }
}
