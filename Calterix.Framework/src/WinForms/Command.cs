using System;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// A named action bound to menu items and toolbar buttons (its invokers). A click on any
	/// invoker runs the execute handler; Enabled and Checked are shown at once on every invoker.
	/// </summary>
	public class Command
	{
		public delegate void CommandExecutionEventHandler(Command cmd);
		public delegate void CommandStatusUpdatedEventHandler(Command cmd);

		private string _name;
		private CommandExecutionEventHandler _execute;
		private CommandStatusUpdatedEventHandler _update;
		private InvokerCollection _invokers;
		private CommandManager _manager;
		private bool _enabled = true;
		private bool _checked = false;
		private object _tag;

		public Command(string name, CommandExecutionEventHandler execute, CommandStatusUpdatedEventHandler update)
		{
			_name = name;
			_execute = execute;
			_update = update;
			_invokers = new InvokerCollection(this);
		}

		public Command(string name, CommandExecutionEventHandler execute)
			: this(name, execute, null)
		{
		}

		public string Name
		{
			get { return _name; }
		}

		public InvokerCollection Invokers
		{
			get { return _invokers; }
		}

		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				foreach (object invoker in _invokers)
				{
					CommandExecutor executor = GetExecutor(invoker);
					if (executor != null)
					{
						executor.Enable(invoker, value);
					}
				}
			}
		}

		public bool Checked
		{
			get { return _checked; }
			set
			{
				_checked = value;
				foreach (object invoker in _invokers)
				{
					CommandExecutor executor = GetExecutor(invoker);
					if (executor != null)
					{
						executor.Check(invoker, value);
					}
				}
			}
		}

		/// <summary>
		/// Runs the execute handler with this command, then its manager's status handlers.
		/// </summary>
		public void Execute()
		{
			if (_execute != null)
			{
				_execute(this);
			}
			if (_manager != null)
			{
				_manager.UpdateCommandStatus();
			}
		}

		/// <summary>
		/// Runs the status handler, if any, so it can set Enabled and Checked.
		/// </summary>
		public void ProcessUpdates()
		{
			if (_update != null)
			{
				_update(this);
			}
		}

		internal CommandManager Manager
		{
			get { return _manager; }
			set
			{
				_manager = value;
				foreach (object invoker in _invokers)
				{
					Bind(invoker);
				}
			}
		}

		internal CommandExecutor GetExecutor(object invoker)
		{
			return _manager == null ? null : _manager.GetCommandExecutor(invoker);
		}

		/// <summary>
		/// Hands the invoker to the executor registered for its exact type; an invoker of an
		/// unregistered type is left alone.
		/// </summary>
		internal void Bind(object invoker)
		{
			CommandExecutor executor = GetExecutor(invoker);
			if (executor != null)
			{
				executor.InstanceAdded(invoker, this);
				executor.Enable(invoker, _enabled);
				executor.Check(invoker, _checked);
			}
		}
	}
}
