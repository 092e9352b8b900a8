using System;
using System.Windows.Forms;

namespace Calterix.Tests
{
	/// <summary>
	/// Acts in a modal dialog as a user would, once the command that opens it has shown it:
	/// the first open form of type T (and of the type name given, for the framework's own
	/// dialogs) gets the action, then is closed unless the action closed it.
	/// </summary>
	internal sealed class DialogDriver<T> : IDisposable where T : Form
	{
		private readonly Timer _timer = new Timer();
		private readonly Action<T> _action;
		private readonly string _typeName;
		public bool Shown;
		private Exception _failure;

		public DialogDriver(Action<T> action, string typeName = null)
		{
			_action = action;
			_typeName = typeName;
			_timer.Interval = 50;
			_timer.Tick += Tick;
			_timer.Start();
		}

		private void Tick(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms)
			{
				T dialog = form as T;
				if (dialog != null && dialog.Visible && !Shown && (_typeName == null || dialog.GetType().Name == _typeName))
				{
					Shown = true;
					_timer.Stop();
					try
					{
						_action(dialog);
					}
					catch (Exception failure)
					{
						_failure = failure;
					}
					if (dialog.Visible)
					{
						dialog.Close();
					}
					return;
				}
			}
		}

		public void Dispose()
		{
			_timer.Dispose();
			if (_failure != null)
			{
				throw new InvalidOperationException("In " + typeof(T).Name, _failure);
			}
		}
	}
}
