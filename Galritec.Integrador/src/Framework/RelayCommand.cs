/*
 * Wraps a delegate pair as a WPF ICommand: Execute calls the action and CanExecute calls the
 * optional predicate. CanExecuteChanged subscribes straight to CommandManager.RequerySuggested, so
 * WPF re-evaluates commands on its own.
 */
using System;
using System.Windows.Input;
using Galritec.Cloud.Model;

namespace Galritec.Integrador.Framework
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _Execute;
        private readonly Predicate<object> _CanExecute;

        public RelayCommand(Action<object> execute) : this(execute, null) { }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // A null action is rejected at construction, so Execute needs no null check.
            if (execute == null) throw new ArgumentNullException("execute");
            _Execute = execute;
            _CanExecute = canExecute;
        }
   
        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // With no predicate, the command is always enabled.
            return _CanExecute == null || _CanExecute(parameter);
        }
   
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
   
        public void Execute(object parameter) { _Execute(parameter); }
    }
}
