using System;
using System.Collections;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// Holds the commands and the executors that bind them to invokers; executors are keyed by
	/// the invoker's full type name.
	/// </summary>
	public class CommandManager
	{
		private CommandCollection _commands;
		private Hashtable _executors = new Hashtable();

		public CommandManager()
		{
			_commands = new CommandCollection(this);
		}

		public CommandCollection Commands
		{
			get { return _commands; }
		}

		public void RegisterCommandExecutor(string invokerTypeFullName, CommandExecutor executor)
		{
			_executors[invokerTypeFullName] = executor;
		}

		internal CommandExecutor GetCommandExecutor(object invoker)
		{
			return invoker == null ? null : (CommandExecutor)_executors[invoker.GetType().FullName];
		}

		/// <summary>
		/// Runs every command's status handler, in the order the commands were added.
		/// </summary>
		public void UpdateCommandStatus()
		{
			foreach (Command command in _commands)
			{
				command.ProcessUpdates();
			}
		}
	}
}
