/*
 * A command made of delegates: with no CanExecuteFunc it is always enabled, and with no
 * ExecuteFunc executing does nothing.
 */
using System;

namespace ArgEditor.Infrastructure
{
    public class ViewModelCommand : CommandBase
    {
        public Func<object, bool> CanExecuteFunc { get; set; }

        public Action<object> ExecuteFunc { get; set; }

        public override bool CanExecute(object parameter)
        {
            return CanExecuteFunc == null || CanExecuteFunc(parameter);
        }

        public override void Execute(object parameter)
        {
            ExecuteFunc?.Invoke(parameter);
        }
    }
}
