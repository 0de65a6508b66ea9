namespace BriraVo.Platforms.LV8907.Windows.StartupWindow
{
    using System.Windows.Controls;

    using BriraVo.Core.MVVM;

    /// <summary>
    /// Interaction logic for StartupView.xaml
    /// </summary>
    public partial class StartupView : View
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StartupView" /> class.
        /// </summary>
        public StartupView()
        {
            // Loads the layout from markup, including its named root; without this call the view
            // stays empty.
            InitializeComponent();
        }

        #endregion
    }
}
