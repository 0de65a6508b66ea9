using System.Windows;
using System.Windows.Controls;

using BriraVo.Core.MVVM;

namespace BriraVo.Platforms.LV8907.Windows.PWMWindow
{
    public partial class MCUPWMView : View
    {
        #region " Fields and Constructor"
      
        public MCUPWMView()
        {
            // Loads the markup from MCUPWMView.xaml; omitting it leaves the view unbuilt.
            this.InitializeComponent();
        }      
        #endregion
    }
}
