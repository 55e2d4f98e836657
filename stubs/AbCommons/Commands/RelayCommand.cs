// Stand-in for the AbCommons library, which can't be had: a command that runs an action.
using System;
using System.Windows.Input;

namespace AbCommons.Commands
{
	/// <summary>
	/// A command that is always enabled and runs the given action.
	/// </summary>
	public class RelayCommand : ICommand
	{
		private readonly Action<object> _execute;

		public event EventHandler CanExecuteChanged
		{
			add { }
			remove { }
		}

		public RelayCommand(Action<object> execute)
		{
			_execute = execute;
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			_execute(parameter);
		}
	}
}
