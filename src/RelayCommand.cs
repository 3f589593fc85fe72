/*
 * Wraps a delegate as a WPF ICommand, with an optional predicate that decides whether the command
 * can run.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

public sealed class RelayCommand : ICommand
{
    private readonly Action<object> _execute;
    private readonly Predicate<object> _canExecute;

    public RelayCommand(Action<object> execute) : this(execute, null)
    {
    }

    public RelayCommand(Action<object> execute, Predicate<object> canExecute)
    {
        if (execute == null)
        {
            throw new ArgumentNullException(StringResolver.ResolveString(-406647988));
        }

        _execute = execute;
        _canExecute = canExecute;
    }

    [DebuggerStepThrough]
    public bool CanExecute(object parameter)
    {
        // Without a predicate, the command can always execute.
        return _canExecute?.Invoke(parameter) ?? true;
    }

    public event EventHandler CanExecuteChanged
    {
        // Subscribers are forwarded to CommandManager.RequerySuggested, so WPF re-queries
        // CanExecute on its own input events rather than on an explicit raise.
        add => CommandManager.RequerySuggested += value;
        remove => CommandManager.RequerySuggested -= value;
    }

    public void Execute(object parameter)
    {
        _execute(parameter);
    }
}
