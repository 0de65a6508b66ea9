/*
 * Code-behind for the PWM view; its constructor only loads the XAML markup.
 */
namespace BriraVo.Platforms.LV8907.Windows.PWMWindow
{
    public partial class PWMView:Core.MVVM.View
    {
        public PWMView()
        {
            InitializeComponent();
        }
    }
}
