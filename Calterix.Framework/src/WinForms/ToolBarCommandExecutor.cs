using System;
using System.Collections;
using System.Windows.Forms;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// Runs a command when a bound toolbar button is clicked (through its ToolBar's ButtonClick),
	/// and shows Enabled on the button and Checked as pushed.
	/// </summary>
	public class ToolBarCommandExecutor : CommandExecutor
	{
		private Hashtable _commands = new Hashtable();
		private ArrayList _toolBars = new ArrayList();

		public override void InstanceAdded(object item, Command command)
		{
			ToolBarButton button = (ToolBarButton)item;
			_commands[button] = command;
			HookToolBar(button);
		}

		public override void Enable(object item, bool enabled)
		{
			ToolBarButton button = (ToolBarButton)item;
			button.Enabled = enabled;
			HookToolBar(button);
		}

		public override void Check(object item, bool isChecked)
		{
			ToolBarButton button = (ToolBarButton)item;
			button.Pushed = isChecked;
		}

		/// <summary>
		/// A button may be bound before it is put on its toolbar; the toolbar is then hooked at the
		/// next status change.
		/// </summary>
		private void HookToolBar(ToolBarButton button)
		{
			ToolBar toolBar = button.Parent;
			if (toolBar != null && !_toolBars.Contains(toolBar))
			{
				_toolBars.Add(toolBar);
				toolBar.ButtonClick += new ToolBarButtonClickEventHandler(ToolBar_ButtonClick);
			}
		}

		private void ToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			Command command = (Command)_commands[e.Button];
			if (command != null)
			{
				command.Execute();
			}
		}
	}
}
