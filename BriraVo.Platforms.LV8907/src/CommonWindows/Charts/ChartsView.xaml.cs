/*
 * Code-behind for the charts view, whose constructor only loads the content defined in XAML.
 */
using BriraVo.Core.MVVM;
using System.Windows.Controls;

namespace BriraVo.Platforms.LV8907.CommonWindows.Charts
{
    public partial class ChartsView : View
    {
        public ChartsView()
        {
            InitializeComponent();
        }
    }
}
