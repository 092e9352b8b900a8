using System;
using System.Collections;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// The commands of a CommandManager, in the order they were added, found by name.
	/// </summary>
	public class CommandCollection : IEnumerable
	{
		private CommandManager _manager;
		private ArrayList _commands = new ArrayList();
		private Hashtable _byName = new Hashtable();

		internal CommandCollection(CommandManager manager)
		{
			_manager = manager;
		}

		public void Add(Command command)
		{
			_commands.Add(command);
			_byName[command.Name] = command;
			command.Manager = _manager;
		}

		public Command this[string name]
		{
			get { return (Command)_byName[name]; }
		}

		public int Count
		{
			get { return _commands.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return _commands.GetEnumerator();
		}
	}
}
