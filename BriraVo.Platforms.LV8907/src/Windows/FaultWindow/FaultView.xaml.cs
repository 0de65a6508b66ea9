using BriraVo.Core.MVVM;

namespace BriraVo.Platforms.LV8907.Windows.FaultWindow
{
    /// <summary>
    /// Interaction logic for FaultView.xaml
    /// </summary>
    public partial class FaultView : View
    {
        public FaultView()
        {
            InitializeComponent();
        }
    }
}
