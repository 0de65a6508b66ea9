using System.Windows;
using BriraVo.Console;
using Unity;

namespace BriraVo
{
    /// <summary>
    /// The main window: it places the views of the modules in its regions.
    /// </summary>
    public partial class Shell : Window
    {
        public Shell(IUnityContainer container, ShellViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;

            ConsoleRegion.Content = container.Resolve<ConsoleViewModel>().View;
        }
    }
}
