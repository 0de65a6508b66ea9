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
        /// Loads the Demo tab's markup and its bindings to the view model.
        /// </summary>
        public SystemView()
        {
            InitializeComponent();
        }
    }
}
