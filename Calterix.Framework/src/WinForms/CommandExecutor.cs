using System;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// Binds one kind of invoker to commands: hooks its click and shows the command's state on it.
	/// </summary>
	public abstract class CommandExecutor
	{
		public abstract void InstanceAdded(object item, Command command);

		public abstract void Enable(object item, bool enabled);

		public abstract void Check(object item, bool isChecked);
	}
}
