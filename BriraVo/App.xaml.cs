using System.Windows;

namespace BriraVo
{
    /// <summary>
    /// Starts the program: the Bootstrapper builds the container and shows the Shell.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new Bootstrapper().Run();
        }
    }
}
