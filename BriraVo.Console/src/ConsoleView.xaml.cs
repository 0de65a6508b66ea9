/*
 * Console view code-behind whose constructor only loads its XAML markup.
 */
using BriraVo.Core.MVVM;

namespace BriraVo.Console
{
    public partial class ConsoleView : View
    {
        public ConsoleView()
        {
            this.InitializeComponent();
        }
    }
}
