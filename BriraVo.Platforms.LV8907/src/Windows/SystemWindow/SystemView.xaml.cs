using System.Windows;
using System.Windows.Controls;
using BriraVo.Core.MVVM;

namespace BriraVo.Platforms.LV8907.Windows.SystemWindow
{
    /// <summary>
    /// Interaction logic for SystemView.xaml
    /// </summary>
    public partial class SystemView : View
    {
        /// <summary>
        /// The markup has no content, so this view shows nothing.
        /// </summary>
        public SystemView()
        {
            InitializeComponent();
        }
    }
}
