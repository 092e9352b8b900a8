/*
 * Tests of CommandManager, which binds commands to menu items and toolbar buttons through
 * executors registered under the invoker's full type name. A click on a bound invoker runs the
 * command, and UpdateCommandStatus pushes each command's Enabled and Checked state to all its
 * invokers. NewManager registers executors for the three invoker types used here. The last test
 * shows what happens to an invoker whose type has none.
 */
using System;
using System.Windows.Forms;
using Calterix.Framework.WinForms;
using Xunit;

namespace Calterix.Tests
{
	public class CommandTests
	{
		/// <summary>
		/// ToolBar raises ButtonClick only through its protected OnButtonClick, so this subclass
		/// exposes it to simulate a press.
		/// </summary>
		private class ClickableToolBar : ToolBar
		{
			public void Press(ToolBarButton button)
			{
				OnButtonClick(new ToolBarButtonClickEventArgs(button));
			}
		}

		private static CommandManager NewManager()
		{
			CommandManager manager = new CommandManager();
			// IconMenuItem gets its own entry: the last test shows that a MenuItem entry alone
			// does not reach it.
			manager.RegisterCommandExecutor("System.Windows.Forms.MenuItem", new MenuCommandExecutor());
			manager.RegisterCommandExecutor("Calterix.Framework.WinForms.IconMenuItem", new MenuCommandExecutor());
			manager.RegisterCommandExecutor("System.Windows.Forms.ToolBarButton", new ToolBarCommandExecutor());
			return manager;
		}

		[Fact]
		public void ClickOnBoundMenuItemOrToolBarButtonRunsTheCommand()
		{
			CommandManager manager = NewManager();
			int runs = 0;
			Command ran = null;
			manager.Commands.Add(new Command("Save", delegate(Command cmd) { runs++; ran = cmd; }));
			IconMenuItem menuItem = new IconMenuItem();
			ClickableToolBar toolBar = new ClickableToolBar();
			ToolBarButton button = new ToolBarButton();
			ToolBarButton other = new ToolBarButton();
			toolBar.Buttons.AddRange(new ToolBarButton[] { button, other });
			// Only the menu item and the first button are bound. The second button shares the
			// toolbar so its press can be shown not to run Save.
			manager.Commands["Save"].Invokers.Add(menuItem, button);

			menuItem.PerformClick();
			toolBar.Press(button);
			toolBar.Press(other);

			// The count is two: the menu click and the bound button. The handler receives the
			// command object itself.
			Assert.Equal(2, runs);
			Assert.Same(manager.Commands["Save"], ran);
		}

		[Fact]
		public void EnabledAndCheckedReachEveryInvokerAndStatusHandlersRun()
		{
			CommandManager manager = NewManager();
			bool state = false;
			// The status handler sets Enabled to state and Checked to its opposite, so each
			// UpdateCommandStatus changes both on every invoker. For a toggle button, Checked
			// shows as Pushed.
			manager.Commands.Add(new Command("Bold", delegate(Command cmd) { }, delegate(Command cmd) { cmd.Enabled = state; cmd.Checked = !state; }));
			MenuItem menuItem = new MenuItem();
			IconMenuItem iconMenuItem = new IconMenuItem();
			ToolBar toolBar = new ToolBar();
			ToolBarButton button = new ToolBarButton();
			button.Style = ToolBarButtonStyle.ToggleButton;
			toolBar.Buttons.Add(button);
			manager.Commands["Bold"].Invokers.Add(menuItem, iconMenuItem, button);

			manager.UpdateCommandStatus();

			Assert.False(menuItem.Enabled || iconMenuItem.Enabled || button.Enabled);
			Assert.True(menuItem.Checked && iconMenuItem.Checked && button.Pushed);

			state = true;
			manager.UpdateCommandStatus();

			Assert.True(menuItem.Enabled && iconMenuItem.Enabled && button.Enabled);
			Assert.False(menuItem.Checked || iconMenuItem.Checked || button.Pushed);
		}

		[Fact]
		public void InvokerOfUnregisteredTypeIsLeftAlone()
		{
			// Only MenuItem is registered here, so the IconMenuItem below has no executor.
			CommandManager manager = new CommandManager();
			manager.RegisterCommandExecutor("System.Windows.Forms.MenuItem", new MenuCommandExecutor());
			int runs = 0;
			manager.Commands.Add(new Command("Cut", delegate(Command cmd) { runs++; }));
			IconMenuItem iconMenuItem = new IconMenuItem();
			manager.Commands["Cut"].Invokers.Add(iconMenuItem);

			// With no executor, disabling the command does not reach the item, and the item's
			// click does not run the command.
			manager.Commands["Cut"].Enabled = false;
			iconMenuItem.PerformClick();

			Assert.True(iconMenuItem.Enabled);
			Assert.Equal(0, runs);
		}
	}
}
