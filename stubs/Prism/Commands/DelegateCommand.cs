// Stand-in for Prism (Prism.Commands.DelegateCommand): no Prism package is served here.
using System;
using System.Windows.Input;

namespace Prism.Commands
{
    /// <summary>
    /// A command that is always enabled and runs its action on Execute.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action _execute;

        public DelegateCommand(Action execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
