// Stand-in for Prism (Prism.Commands.DelegateCommand<T>): no Prism package is served here.
using System;
using System.Windows.Input;

namespace Prism.Commands
{
    /// <summary>
    /// A command that is always enabled and runs its action with the command parameter.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public DelegateCommand(Action<T> execute)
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
            _execute((T)parameter);
        }
    }
}
