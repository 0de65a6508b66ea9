using System.Windows.Input;
using BriraVo.Common.Events;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;

namespace BriraVo
{
    /// <summary>
    /// What the main window offers beside the views it hosts: the log menu.
    /// </summary>
    public class ShellViewModel : BindableBase
    {
        public ShellViewModel(IEventAggregator eventAggregator)
        {
            ClearLogCommand = new DelegateCommand(() => eventAggregator.GetEvent<ClearLogEvent>().Publish(null));
            ExportLogCommand = new DelegateCommand(() => eventAggregator.GetEvent<ExportLogEvent>().Publish(null));
        }

        public ICommand ClearLogCommand { get; private set; }

        public ICommand ExportLogCommand { get; private set; }
    }
}
