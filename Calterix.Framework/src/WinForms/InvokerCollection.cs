/*
 * Keeps one command's invokers in the order added and binds each one to that command as it goes
 * in. The command is fixed when the collection is built, and entries are never removed.
 */
using System;
using System.Collections;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// The menu items and toolbar buttons that run a command.
	/// </summary>
	public class InvokerCollection : IEnumerable
	{
		private Command _command;
		private ArrayList _invokers = new ArrayList();

		internal InvokerCollection(Command command)
		{
			_command = command;
		}

		public void Add(params object[] invokers)
		{
			foreach (object invoker in invokers)
			{
				// The same invoker added twice is stored and bound twice.
				_invokers.Add(invoker);
				_command.Bind(invoker);
			}
		}

		public int Count
		{
			get { return _invokers.Count; }
		}

		public object this[int index]
		{
			get { return _invokers[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return _invokers.GetEnumerator();
		}
	}
}
