using BriraVo.Core.MVVM;

namespace BriraVo.Platforms.LV8907.Windows.PWMFGTWindow
{
    /// <summary>
    /// Interaction logic for PWMFGTView.xaml
    /// </summary>
    public partial class PWMFGTView : View
    {
        public PWMFGTView()
        {
            InitializeComponent();
        }
    }
}
