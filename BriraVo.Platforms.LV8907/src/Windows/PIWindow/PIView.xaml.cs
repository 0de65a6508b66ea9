namespace BriraVo.Platforms.LV8907.Windows.PIWindow
{
    using Core.MVVM;

    /// <summary>
    /// Interaction logic for PIView.xaml
    /// </summary>
    public partial class PIView : View
    {
        public PIView()
        {
            // Loads PIView.xaml, which declares no content of its own.
            this.InitializeComponent();
        }
    }
}
