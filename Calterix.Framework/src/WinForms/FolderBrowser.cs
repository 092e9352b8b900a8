using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// The folder picker, shown through the Windows Forms folder dialog.
	/// </summary>
	public class FolderBrowser : Component
	{
		private string _title = "";
		private bool _newDialogStyle = true;
		private bool _noNewFolderButton = false;
		private string _initialPath = "";
		private string _selectedPath = "";

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		/// <summary>
		/// The folder dialog always has the newer style; kept for the callers' settings.
		/// </summary>
		public bool NewDialogStyle
		{
			get { return _newDialogStyle; }
			set { _newDialogStyle = value; }
		}

		public bool NoNewFolderButton
		{
			get { return _noNewFolderButton; }
			set { _noNewFolderButton = value; }
		}

		public string InitialPath
		{
			get { return _initialPath; }
			set { _initialPath = value; }
		}

		public string SelectedPath
		{
			get { return _selectedPath; }
		}

		public DialogResult ShowDialog()
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = _title;
				dialog.ShowNewFolderButton = !_noNewFolderButton;
				dialog.SelectedPath = _initialPath == null ? "" : _initialPath;
				DialogResult result = dialog.ShowDialog();
				if (result == DialogResult.OK)
				{
					_selectedPath = dialog.SelectedPath;
				}
				return result;
			}
		}
	}
}
