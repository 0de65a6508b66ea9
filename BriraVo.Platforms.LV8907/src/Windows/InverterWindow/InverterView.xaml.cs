namespace BriraVo.Platforms.LV8907.Windows.InverterWindow
{
    using System.Windows;
    using Core.MVVM;


    /// <summary>
    ///     Interaction logic for InverterView.xaml
    /// </summary>
    public partial class InverterView : View
    {
        #region Constructor

        /// <summary>
        ///     Constructor of InverterView.
        /// </summary>
        public InverterView()
        {
            // Loads InverterView.xaml; its root element must stay mvvm:View to match this base
            // class.
            this.InitializeComponent();
        }

        #endregion
    }
}
