using System.Windows.Controls;

namespace BriraVo.Core.MVVM
{
    /// <summary>
    /// Base for views; setting ViewModel sets DataContext and the view model's View back-link
    /// together.
    /// </summary>
    public class View : UserControl, IView
    {
        public View()
        {
            // Wyłącza otrzymanie kontrolki przez tabulatory - inaczej przeskakiwałby do widoków, które nie są aktywne
            IsTabStop = false;
        }

        /// <summary>
        /// Set or get view model.
        /// </summary>
        public IViewModel ViewModel
        {
            get { return DataContext as IViewModel; }
            // Null clears DataContext without touching the previous view model's View link.
            set
            {
                if (value != null)
                {
                    value.View = this;
                }
                DataContext = value;
            }
        }
    }
}
