using BriraVo.Core.MVVM;

namespace BriraVo.Platforms.LV8907.CommonWindows.DUTStatus
{
    /// <summary>
    /// Interaction logic for DUTStatusView.xaml
    /// </summary>
    public partial class DUTStatusView
    {
        /// <summary>
        /// Builds the controls declared in DUTStatusView.xaml; nothing else happens here.
        /// </summary>
        public DUTStatusView()
        {
            InitializeComponent();
        }
    }
}
