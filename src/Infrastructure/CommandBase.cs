/*
 * Base for commands. It is executable by default, and CanExecuteChanged is forwarded to WPF's
 * CommandManager so bound controls requery whenever it suggests.
 */
using System;
using System.Windows.Input;

namespace ArgEditor.Infrastructure
{
    public abstract class CommandBase : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);
    }
}
