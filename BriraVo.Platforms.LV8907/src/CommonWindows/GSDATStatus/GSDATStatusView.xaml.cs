/*
 * Code-behind for a view that only loads its XAML markup on construction.
 */
using System.Windows;
using BriraVo.Core.MVVM;

namespace BriraVo.Platforms.LV8907.CommonWindows.GSDATStatus
{
    public partial class GSDATStatusView : View
    {
        public GSDATStatusView()
        {
            InitializeComponent();
        }
    }
}
