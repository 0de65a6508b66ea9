using System.Linq;
using System.Windows;
using BriraVo.Console;
using BriraVo.Platforms.LV8907.CommonWindows.Charts;
using BriraVo.Platforms.LV8907.CommonWindows.DUTStatus;
using BriraVo.Platforms.LV8907.CommonWindows.ENPin;
using BriraVo.Platforms.LV8907.CommonWindows.GSDATStatus;
using BriraVo.Platforms.LV8907.CommonWindows.PortSettings;
using Unity;

namespace BriraVo
{
    /// <summary>
    /// The main window: it places the views of the modules in its regions and shows the first
    /// tab.
    /// </summary>
    public partial class Shell : Window
    {
        public Shell(IUnityContainer container)
        {
            InitializeComponent();

            // The console comes first, so it shows what the others log while they start.
            ConsoleRegion.Content = container.Resolve<ConsoleViewModel>().View;
            TopFirstRegion.Content = container.Resolve<PortSettingsViewModel>().View;
            TopSecondRegion.Content = container.Resolve<ENPinViewModel>().View;
            MiddleRegion.Content = container.Resolve<DUTStatusViewModel>().View;
            BottomRegion.Content = container.Resolve<GSDATStatusViewModel>().View;
            ChartsRegion.Content = container.Resolve<ChartsViewModel>().View;

            var viewModel = container.Resolve<ShellViewModel>();
            DataContext = viewModel;
            viewModel.SelectedTab = viewModel.Tabs.FirstOrDefault();
        }
    }
}
