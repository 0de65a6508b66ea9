/*
 * Code-behind for the PWM translation view; its constructor only loads the XAML markup.
 */
namespace BriraVo.Platforms.LV8907.Windows.PWMTranslationWindow
{
    public partial class PWMTranslationView:Core.MVVM.View
    {
        public PWMTranslationView()
        {
            InitializeComponent();
        }
    }
}
