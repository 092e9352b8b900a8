using System;
using System.Collections;
using System.Windows.Forms;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// Runs a command when a bound menu item is clicked, and shows Enabled/Checked on the item.
	/// </summary>
	public class MenuCommandExecutor : CommandExecutor
	{
		private Hashtable _commands = new Hashtable();

		public override void InstanceAdded(object item, Command command)
		{
			MenuItem menuItem = (MenuItem)item;
			if (!_commands.ContainsKey(menuItem))
			{
				menuItem.Click += new EventHandler(MenuItem_Click);
			}
			_commands[menuItem] = command;
		}

		public override void Enable(object item, bool enabled)
		{
			((MenuItem)item).Enabled = enabled;
		}

		public override void Check(object item, bool isChecked)
		{
			((MenuItem)item).Checked = isChecked;
		}

		private void MenuItem_Click(object sender, EventArgs e)
		{
			Command command = (Command)_commands[sender];
			if (command != null)
			{
				command.Execute();
			}
		}
	}
}
