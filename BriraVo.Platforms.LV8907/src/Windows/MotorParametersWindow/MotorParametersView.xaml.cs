/*
 * Code-behind for the motor parameters view; the constructor only loads its XAML content.
 */
using BriraVo.Core.MVVM;

namespace BriraVo.Platforms.LV8907.Windows.MotorParametersWindow
{
    /// <summary>
    /// Interaction logic for MotorParametersView.xaml
    /// </summary>
    public partial class MotorParametersView : View
    {
        public MotorParametersView()
        {
            InitializeComponent();
        }
    }
}
