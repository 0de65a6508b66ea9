using BriraVo.Core.MVVM;

namespace BriraVo.Platforms.LV8907.CommonWindows.ENPin
{
    /// <summary>
    /// Interaction logic for ENPinView.xaml
    /// </summary>
    public partial class ENPinView
    {
        /// <summary>
        /// Builds the controls declared in ENPinView.xaml; nothing else happens here.
        /// </summary>
        public ENPinView()
        {
            InitializeComponent();
        }
    }
}
