using BriraVo.Core.MVVM;

namespace BriraVo.Platforms.LV8907.CommonWindows.PortSettings
{
    /// <summary>
    /// Interaction logic for PortSettingsView.xaml
    /// </summary>
    public partial class PortSettingsView
    {
        /// <summary>
        /// Builds the controls declared in PortSettingsView.xaml; nothing else happens here.
        /// </summary>
        public PortSettingsView()
        {
            InitializeComponent();
        }
    }
}
