/*
 * Shows a modal dialog that merges one note library into another. The user picks a source and a
 * target folder through two folder browsers. Each folder is checked as a library, refused if it
 * matches the other side, shown as the root of its own tree view, and expanded on demand. Merge
 * copies the source's top-level children, except the recycle bin, into the target after
 * validation, an optional trial-license count check and a confirmation. Dragging a node from the
 * left tree onto a node in the right tree copies it, or moves it when the drag used the right
 * mouse button. The two chosen library nodes and the last drag's mouse button are fields shared by
 * all of these handlers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Calterix.Framework.Common;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
	public class MergeLibrariesDialog : Form
	{
		private Button _mergeButton;
		private Button _closeButton;
		private Button _archiveButton;
		private Button _openFromLibraryButton;
		private TreeView _fromLibraryTreeView;
		private TreeView _toLibraryTreeView;
		private Button _openToLibraryButton;
		/// <summary>
		/// Shared by both tree views. It is created with the components container, so Dispose
		/// releases it, and PopulateImageList fills it after construction.
		/// </summary>
		private System.Windows.Forms.ImageList _navigatorImageList;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Root node of the chosen source library. It stays null until a folder passes
		/// verification, and each new pick replaces it. ValidateForm, UpdateButtonStatus, the
		/// merge, the archive methods and the drag-move handling all read it.
		/// </summary>
		private NavigatorTreeNode _fromLibraryNode;
		/// <summary>
		/// Root node of the chosen target library, with the same lifecycle as _fromLibraryNode.
		/// Merges and drops refuse to write into it when its ReadOnly flag is set.
		/// </summary>
		private NavigatorTreeNode _toLibraryNode;
		private Button _helpButton;
		/// <summary>
		/// Mouse button that started the last drag from the source tree. ItemDrag records it,
		/// DragEnter uses it to pick Move (right button) or Copy, and DragDrop uses it again to
		/// choose the confirmation text and the read-only rule.
		/// </summary>
		private System.Windows.Forms.MouseButtons _mouseButton;

		#region XP Style

		/// <summary>
		/// Change to XP Style for all ButtonBase controls.
		/// </summary>
		private void ChangeToXPStyleForButtonBase()
		{
			// System drawing is applied only when all four conditions hold: OS major version above
			// 4, minor version above 0, the visual-style option equal to 1, and a manifest file
			// named after the executable. Otherwise the designer's default button style is kept.
			if (Environment.OSVersion.Version.Major > 4 &&
				Environment.OSVersion.Version.Minor > 0 &&
				NetNotesOptionSettings.WindowsVisualStyle == 1 &&
				FileManager.Exists(Application.ExecutablePath + ".manifest") == true)
			{
				// Walks only the form's direct children here. RecursivelyFormatForWinXP descends
				// into each child, so buttons nested inside containers get the same FlatStyle.
				for (int index = 0; index < this.Controls.Count; index++)
				{
					if (this.Controls[index] is ButtonBase)
						((ButtonBase)this.Controls[index]).FlatStyle = FlatStyle.System;

					RecursivelyFormatForWinXP(this.Controls[index]);
				}
			}
		}

		/// <summary>
		/// Recursively format controls for WinXP.
		/// </summary>
		/// <param name="control">The search target.</param>
		private void RecursivelyFormatForWinXP(Control control)
		{
			// Depth-first pass over one container's children: each ButtonBase gets
			// FlatStyle.System, and every child is recursed into so deeper levels are covered as
			// well.
			for (int index = 0; index < control.Controls.Count; index++)
			{
				if (control.Controls[index] is ButtonBase)
					((ButtonBase)control.Controls[index]).FlatStyle = FlatStyle.System;

				if (control.Controls.Count > 0)
				{
					RecursivelyFormatForWinXP(control.Controls[index]);
				}
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// InitializeComponent must run first, because ApplyCulture, ChangeSize and
		/// PopulateImageList all touch controls that it creates.
		/// </summary>
		public MergeLibrariesDialog()
		{
			// Required for Windows Form Designer support.
			InitializeComponent();

			#region Apply localized caption settings.

			// Replaces the designer's hard-coded captions with strings from the resource manager,
			// so the form title and every button text follow the configured culture.
			this.ApplyCulture();

			#endregion

			// Overrides the designer sizes of the buttons with configured values. The two
			// library-select buttons get only a new height and keep their designer width.
			ChangeSize();

			// Images are added after construction rather than in the designer, using resources
			// looked up by name.
			PopulateImageList();
		}

		/// <summary>
		/// Change size of some controls.
		/// </summary>
		private void ChangeSize()
		{
			_openFromLibraryButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_openToLibraryButton.Height = NetNotesConfigurationSettings.ButtonHeight;

			_helpButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_helpButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
			_mergeButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_mergeButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
			_archiveButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_archiveButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
			_closeButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_closeButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
		}

		/// <summary>
		/// Apply localized caption settings.
		/// </summary>
		private void ApplyCulture()
		{
			#region Apply localized caption settings.

			//
			// MergeLibrariesDialog
			//
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.MergeLibrariesDialog");

			//
			// _helpButton
			//
			_helpButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Help");

			//
			// _openFromLibraryButton
			//
			_openFromLibraryButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.SelectFromLibrary");

			//
			// _openToLibraryButton
			//
			_openToLibraryButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.SelectToLibrary");


			//
			// _archiveButton
			//
			_archiveButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Backup");

			//
			// _mergeButton
			//
			_mergeButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Merge");

			//
			// _closeButton
			//
			_closeButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");

			#endregion
		}

		#endregion

		#region OnLoad

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Runs at load time rather than in the constructor, after the control tree is
			// complete, so the recursive walk reaches every button.
			ChangeToXPStyleForButtonBase();

			///
			/// Buttons stay disabled until both libraries are selected.
			/// 
			_archiveButton.Enabled = false;
			// Only UpdateButtonStatus re-enables these two buttons, once both libraries have been
			// chosen. Nothing in this form disables them again.
			_mergeButton.Enabled = false;
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released when disposing is true. The image list is the
			// one item added to the container in InitializeComponent.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._openFromLibraryButton = new System.Windows.Forms.Button();
			this._fromLibraryTreeView = new System.Windows.Forms.TreeView();
			this._navigatorImageList = new System.Windows.Forms.ImageList(this.components);
			this._toLibraryTreeView = new System.Windows.Forms.TreeView();
			this._openToLibraryButton = new System.Windows.Forms.Button();
			this._mergeButton = new System.Windows.Forms.Button();
			this._closeButton = new System.Windows.Forms.Button();
			this._archiveButton = new System.Windows.Forms.Button();
			this._helpButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _openFromLibraryButton
			// 
			this._openFromLibraryButton.Location = new System.Drawing.Point(16, 11);
			this._openFromLibraryButton.Name = "_openFromLibraryButton";
			this._openFromLibraryButton.Size = new System.Drawing.Size(280, 28);
			this._openFromLibraryButton.TabIndex = 1;
			this._openFromLibraryButton.Text = "Select From Library";
			this._openFromLibraryButton.Click += new System.EventHandler(this._openFromLibraryButton_Click);
			// 
			// _fromLibraryTreeView
			// 
			this._fromLibraryTreeView.ImageList = this._navigatorImageList;
			this._fromLibraryTreeView.Location = new System.Drawing.Point(16, 44);
			this._fromLibraryTreeView.Name = "_fromLibraryTreeView";
			this._fromLibraryTreeView.Size = new System.Drawing.Size(280, 325);
			this._fromLibraryTreeView.TabIndex = 3;
			this._fromLibraryTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this._fromLibraryTreeView_BeforeExpand);
			this._fromLibraryTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this._fromLibraryTreeView_ItemDrag);
			// 
			// _navigatorImageList
			// 
			this._navigatorImageList.ImageSize = new System.Drawing.Size(16, 16);
			this._navigatorImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _toLibraryTreeView
			// 
			this._toLibraryTreeView.AllowDrop = true;
			this._toLibraryTreeView.ImageList = this._navigatorImageList;
			this._toLibraryTreeView.Location = new System.Drawing.Point(304, 44);
			this._toLibraryTreeView.Name = "_toLibraryTreeView";
			this._toLibraryTreeView.Size = new System.Drawing.Size(282, 325);
			this._toLibraryTreeView.TabIndex = 7;
			this._toLibraryTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this._toLibraryTreeView_BeforeExpand);
			this._toLibraryTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this._toLibraryTreeView_DragEnter);
			this._toLibraryTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this._toLibraryTreeView_DragDrop);
			// 
			// _openToLibraryButton
			// 
			this._openToLibraryButton.Location = new System.Drawing.Point(304, 11);
			this._openToLibraryButton.Name = "_openToLibraryButton";
			this._openToLibraryButton.Size = new System.Drawing.Size(282, 28);
			this._openToLibraryButton.TabIndex = 5;
			this._openToLibraryButton.Text = "Select To Library";
			this._openToLibraryButton.Click += new System.EventHandler(this._openToLibraryButton_Click);
			// 
			// _mergeButton
			// 
			this._mergeButton.Location = new System.Drawing.Point(356, 392);
			this._mergeButton.Name = "_mergeButton";
			this._mergeButton.Size = new System.Drawing.Size(110, 28);
			this._mergeButton.TabIndex = 10;
			this._mergeButton.Text = "Merge";
			this._mergeButton.Click += new System.EventHandler(this._mergeButton_Click);
			// 
			// _closeButton
			// 
			this._closeButton.Location = new System.Drawing.Point(476, 392);
			this._closeButton.Name = "_closeButton";
			this._closeButton.Size = new System.Drawing.Size(110, 28);
			this._closeButton.TabIndex = 11;
			this._closeButton.Text = "Close";
			this._closeButton.Click += new System.EventHandler(this._CloseButton_Click);
			// 
			// _archiveButton
			// 
			this._archiveButton.Location = new System.Drawing.Point(236, 392);
			this._archiveButton.Name = "_archiveButton";
			this._archiveButton.Size = new System.Drawing.Size(110, 28);
			this._archiveButton.TabIndex = 15;
			this._archiveButton.Text = "Archive";
			this._archiveButton.Click += new System.EventHandler(this._archiveButton_Click);
			// 
			// _helpButton
			// 
			this._helpButton.Location = new System.Drawing.Point(116, 392);
			this._helpButton.Name = "_helpButton";
			this._helpButton.Size = new System.Drawing.Size(110, 28);
			this._helpButton.TabIndex = 16;
			this._helpButton.Text = "Help";
			this._helpButton.Click += new System.EventHandler(this._helpButton_Click);
			// 
			// MergeLibrariesDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(604, 433);
			this.Controls.Add(this._helpButton);
			this.Controls.Add(this._archiveButton);
			this.Controls.Add(this._closeButton);
			this.Controls.Add(this._mergeButton);
			this.Controls.Add(this._toLibraryTreeView);
			this.Controls.Add(this._openToLibraryButton);
			this.Controls.Add(this._fromLibraryTreeView);
			this.Controls.Add(this._openFromLibraryButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "MergeLibrariesDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Merge Libraries";
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Event Handlers

		private void _CloseButton_Click(object sender, System.EventArgs e)
		{
			// Close releases nothing itself; ownership of the modal dialog's lifetime stays with
			// the caller that showed it.
			this.Close();
		}

		/// <summary>
		/// Flow: validate that both libraries are chosen, run the trial check, ask for
		/// confirmation, refuse a read-only target, then copy. A LicenseException from the trial
		/// check skips the copy and lands in the outer catch. The wait cursor is reset on every
		/// exit path.
		/// </summary>
		private void _mergeButton_Click(object sender, System.EventArgs e)
		{
			string message = string.Empty;
			string caption = string.Empty;
			DialogResult dialogResult = DialogResult.None;

			///
			/// Validate form.
			/// 
			if (ValidateForm() == true)
			{
				this.Cursor = Cursors.WaitCursor;

				try
				{
					// Trial check: both library counts are summed and compared with two configured
					// thresholds, each capped. Example: ThresholdValue1 of 80 becomes 69 and
					// ThresholdValue2 of 150 becomes 100. A total of 75 shows the reminder and the
					// merge continues; a total of 100 or more throws.
					if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial == true)
					{
						((MainForm)Owner).EnableRegistrationMenuItem();

						Int32 thresholdValue1 = (Int32)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
						if (thresholdValue1 > 69)
							thresholdValue1 = 69;

						Int32 thresholdValue2 = (Int32)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
						if (thresholdValue2 > 100)
							thresholdValue2 = 100;

						///
						/// Check the total number of notes.
						/// 
						int totalNoteCount = _fromLibraryNode.CountArticleNode(true, thresholdValue2) +
							_toLibraryNode.CountArticleNode(true, thresholdValue2);

						// Checked before the lower threshold, so a total at or above the upper cap
						// always throws rather than merely warning. Answering No to the reminder
						// does not stop the merge.
						if (totalNoteCount >= thresholdValue2)
						{
							throw new LicenseException(typeof(MergeLibrariesDialog), this,
								"This copy of the software is not licenced.");
						}
						else if (totalNoteCount >= thresholdValue1)
						{
							message = string.Format(
								NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"),
								"\n");
							caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");

							dialogResult = MessageBox.Show(
								this,
								message,
								caption,
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Warning);

							if (dialogResult == DialogResult.Yes)
							{
								using (RegistrationDialog registrationDialog = new RegistrationDialog())
								{
									registrationDialog.ShowDialog(this);
								}
							}
						}
					}

					///
					/// Confirm to merge.
					/// 
					bool _mergeSuccessfully = true;
					// The resource format receives a newline as {0} and the source and target
					// paths as {1} and {2}.
					message = string.Format(
						NetNotesConfigurationSettings.ResourceManager.GetString("Message.MergeLibrary"),
						"\n",
						_fromLibraryNode.Path,
						_toLibraryNode.Path);
					caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");

					dialogResult = MessageBox.Show(
						this,
						message,
						caption,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning);

					if (dialogResult == DialogResult.Yes)
					{
						// The target is read-only when it is the demo library folder under the
						// application base directory, as flagged by the open-library handlers.
						if (_toLibraryNode.ReadOnly == true)
						{
							message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NomergeForDemoLib");
							caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");

							MessageBox.Show(
								this,
								message,
								caption,
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);

							this.Cursor = Cursors.Default;

							///
							/// The target library is read-only, return from here.
							/// 
							return;
						}
						else
						{
							///
							/// Copy nodes.
							/// 
							try
							{
								// Copies only the source root's direct children; CopyNode is
								// called with true for each one. The source's recycle bin is
								// skipped. The source library itself is left unchanged.
								foreach (NavigatorTreeNode childNode in _fromLibraryNode.Nodes)
								{
									if (childNode.IsRecyleBin == false)
										NavigatorTreeNode.CopyNode(childNode, _toLibraryNode, true);
								}
							}
							catch (Exception exception)
							{
								///
								/// Catch exception.
								/// 
								message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.MergeFailed");
								// A copy failure is logged and offered for reporting. The dialog
								// then stays open with the cursor reset, and no success message is
								// shown. Children copied before the failure remain in the target.
								this.ReportError(exception, message);

								_mergeSuccessfully = false;
							}

							///
							/// Show information.
							/// 
							this.Cursor = Cursors.Default;

							if (_mergeSuccessfully == true)
							{
								message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.MergeSuccessfully");
								caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");

								MessageBox.Show(
									this,
									message,
									caption,
									MessageBoxButtons.OK,
									MessageBoxIcon.Information);

								// The dialog closes only after a fully successful copy and the
								// information message.
								this.Close();
							}
						}
					}
					else
					{
						this.Cursor = Cursors.Default;
					}
				}
				catch (Exception exception)
				{
					this.Cursor = Cursors.Default;

					// A license failure offers registration. If the user accepts, the dialog is
					// shown and then PerformClick runs the whole merge again, repeating validation
					// and the trial check with whatever license state registration left behind.
					if (exception is LicenseException)
					{
						message = string.Format(
							string.Format(
							NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"),
							"\n"),
							"\n");
						caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

						dialogResult = MessageBox.Show(
							this,
							message,
							caption,
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Error);

						if (dialogResult == DialogResult.Yes)
						{
							using (RegistrationDialog registrationDialog = new RegistrationDialog())
							{
								registrationDialog.ShowDialog(this);
							}

							_mergeButton.PerformClick();
						}
					}
					else
					{
						// Any other failure outside the copy loop, for example from the
						// confirmation or license lookups, goes through ReportError with a generic
						// message.
						message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
						this.ReportError(exception, message);
					}
				}
			}
		}

		/// <summary>
		/// Validate form.
		/// </summary>
		/// <returns></returns>
		private bool ValidateForm()
		{
			// Builds a single message covering what is missing. Example: with both nodes null, the
			// first check sets the "from" message, and the second check sees a non-empty message
			// and replaces it with the combined one. Focus then goes to the source-select button,
			// because that check comes first.
			bool _returnValue = true;
			string _message = string.Empty;
			string _caption = string.Empty;

			#region Validate form.

			if (_fromLibraryNode == null)
			{
				_message = NetNotesConfigurationSettings.ResourceManager.GetString(
					"Message.SelectFromLibrary");
			}
			if (_toLibraryNode == null)
			{
				if (_message.Length > 0)
				{
					_message = NetNotesConfigurationSettings.ResourceManager.GetString(
						"Message.SelectFromAndToLibrary");
				}
				else
				{
					_message = NetNotesConfigurationSettings.ResourceManager.GetString(
						"Message.SelectToLibrary");
				}
			}

			if (_message.Length > 0)
			{
				_caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
				MessageBox.Show(this, _message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

				if (_fromLibraryNode == null)
				{
					_openFromLibraryButton.Focus();
				}
				else
				{
					_openToLibraryButton.Focus();
				}

				_returnValue = false;
			}

			#endregion

			return _returnValue;
		}

		/// <summary>
		/// Update buttons status.
		/// </summary>
		private void UpdateButtonStatus()
		{
			// Only enables and never disables. A failed or refused re-pick leaves the previous
			// node and the button state untouched, because the fields are assigned only after
			// verification and the same-path check.
			if (_fromLibraryNode != null && _toLibraryNode != null)
			{
				_archiveButton.Enabled = true;
				_mergeButton.Enabled = true;
			}
		}

		private void _openFromLibraryButton_Click(object sender, System.EventArgs e)
		{
			string message = "";
			string caption = "";

			#region Select target NoteLibrary.

			// The last visited folder is used as the starting path and updated on OK, so the
			// source and target pickers share one remembered location.
			using (FolderBrowser folderBrowser = new FolderBrowser())
			{
				///
				/// Set FolderBrowser title and InitialPath.
				/// 
				folderBrowser.Title = NetNotesConfigurationSettings.ResourceManager.GetString(
					"FolderBrowser.SelectSourceLibrary");
				folderBrowser.NewDialogStyle = false;
				folderBrowser.NoNewFolderButton = true;
				folderBrowser.InitialPath = NetNotesConfigurationSettings.LastVisitedFolder;

				if (folderBrowser.ShowDialog() == DialogResult.OK)
				{
					// Compared case-insensitively, so the setting is rewritten only when the path
					// really differs.
					if (string.Compare(
						NetNotesConfigurationSettings.LastVisitedFolder,
						folderBrowser.SelectedPath, true) != 0)
					{
						NetNotesConfigurationSettings.LastVisitedFolder = folderBrowser.SelectedPath;
					}

					///
					/// Check if this folder is a valid NetNote library.
					/// 
					string openLibraryPath = folderBrowser.SelectedPath;

					try
					{
						// Verification runs before anything changes, so a folder that fails
						// verification falls into the catch below and keeps the current source
						// selection and tree.
						NavigatorTreeNode.VerifyLibraryNode(openLibraryPath);

						if (_toLibraryNode != null)
						{
							// Refuses to use the same folder for both sides, compared
							// case-insensitively. The early return leaves the earlier source
							// choice in place.
							if (string.Compare(_toLibraryNode.Path, openLibraryPath, true) == 0)
							{
								message = NetNotesConfigurationSettings.ResourceManager.GetString(
									"Message.TheFromAndToLibareSame");
								caption = NetNotesConfigurationSettings.ResourceManager.GetString(
									"Message.Error");

								MessageBox.Show(this, message, caption,
									MessageBoxButtons.OK, MessageBoxIcon.Error);

								return;
							}
						}

						_fromLibraryNode = new NavigatorTreeNode(openLibraryPath);

						_fromLibraryTreeView.Nodes.Clear();
						_fromLibraryTreeView.Nodes.Add(_fromLibraryNode);

						///
						/// If the selected library is the demo library
						/// in the application folder, set the
						/// ReadOnly part for the _fromLibraryNode.
						/// 
						string demoLibraryPath = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "MyNotes";
						// Demo-library detection joins the application base directory and
						// "MyNotes" as a plain string, comparing case-insensitively against the
						// chosen path. Only an exact path match sets ReadOnly.
						if (string.Compare(openLibraryPath, demoLibraryPath, true) == 0)
						{
							_fromLibraryNode.ReadOnly = true;
						}

						// Expanding the new root raises BeforeExpand, which loads its children.
						_fromLibraryNode.Expand();

						UpdateButtonStatus();
					}
					catch
					{
						message = NetNotesConfigurationSettings.ResourceManager.GetString(
							"Message.FailedOpenFromLibrary");
						caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

						MessageBox.Show(this, message, caption,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			#endregion
		}

		private void _openToLibraryButton_Click(object sender, System.EventArgs e)
		{
			string message = "";
			string caption = "";

			#region Select target NoteLibrary.

			// Mirrors the source handler, but assigns the target side and checks against the
			// current source.
			using (FolderBrowser folderBrowser = new FolderBrowser())
			{
				///
				/// Set FolderBrowser title and InitialPath.
				/// 
				folderBrowser.Title = NetNotesConfigurationSettings.ResourceManager.GetString(
					"FolderBrowser.SelectTargetLibrary");
				folderBrowser.NewDialogStyle = false;
				folderBrowser.NoNewFolderButton = true;
				folderBrowser.InitialPath = NetNotesConfigurationSettings.LastVisitedFolder;

				if (folderBrowser.ShowDialog() == DialogResult.OK)
				{
					if (string.Compare(
						NetNotesConfigurationSettings.LastVisitedFolder,
						folderBrowser.SelectedPath, true) != 0)
					{
						NetNotesConfigurationSettings.LastVisitedFolder = folderBrowser.SelectedPath;
					}

					///
					/// Check if this folder is a valid NetNote library.
					/// 
					string openLibraryPath = folderBrowser.SelectedPath;

					try
					{
						NavigatorTreeNode.VerifyLibraryNode(openLibraryPath);

						if (_fromLibraryNode != null)
						{
							if (string.Compare(_fromLibraryNode.Path, openLibraryPath, true) == 0)
							{
								message = NetNotesConfigurationSettings.ResourceManager.GetString(
									"Message.TheFromAndToLibareSame");
								caption = NetNotesConfigurationSettings.ResourceManager.GetString(
									"Message.Error");

								MessageBox.Show(this, message, caption,
									MessageBoxButtons.OK, MessageBoxIcon.Error);

								return;
							}
						}

						// Replaces any earlier target, so drops and merges from now on go into
						// this library.
						_toLibraryNode = new NavigatorTreeNode(openLibraryPath);

						_toLibraryTreeView.Nodes.Clear();
						_toLibraryTreeView.Nodes.Add(_toLibraryNode);

						///
						/// If the selected library is the demo library
						/// in the application folder, set the
						/// ReadOnly part for the _toLibraryNode.
						/// 
						string demoLibraryPath = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "MyNotes";
						// The flag set here makes both Merge and drops into this tree refuse to
						// write.
						if (string.Compare(openLibraryPath, demoLibraryPath, true) == 0)
						{
							_toLibraryNode.ReadOnly = true;
						}

						// Expanding triggers _toLibraryTreeView_BeforeExpand, which loads the
						// first levels of the target tree.
						_toLibraryNode.Expand();

						UpdateButtonStatus();
					}
					catch
					{
						message = NetNotesConfigurationSettings.ResourceManager.GetString(
							"Message.FailedOpenToLibrary");
						caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

						MessageBox.Show(this, message, caption,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Populate Image List from *.resx file.
		/// </summary>
		private void PopulateImageList()
		{
			//
			// Navigator ImageList follow sequence:
			//
			// 0, normal library;
			// 1, folder un-selected;
			// 2, folder selected;
			// 3, article un-selected;
			// 4, article selected;
			// 5, recycle bin;
			// 6, folder wrong.
			//
			_navigatorImageList.Images.Add((Image)(NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Library")));
			// Each image's index is its position in the list, as in the sequence comment above, so
			// reordering these Add calls changes which picture each index shows.
			_navigatorImageList.Images.Add((Image)(NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderUnselected")));
			_navigatorImageList.Images.Add((Image)(NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderSelected")));
			_navigatorImageList.Images.Add((Image)(NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ArticleUnselected")));
			_navigatorImageList.Images.Add((Image)(NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ArticleSelected")));
			_navigatorImageList.Images.Add((Image)(NetNotesConfigurationSettings.ResourceManager.GetObject("Image.RecycleBin")));
			_navigatorImageList.Images.Add((Image)(NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderWrong")));
		}

		private void _fromLibraryTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// The cast assumes every node in this tree is a NavigatorTreeNode, which holds because
			// the handlers above add only NavigatorTreeNode roots.
			NavigatorTreeNode treeNode = (NavigatorTreeNode)e.Node ;
			if (treeNode != null)
			{
				// BeginUpdate suppresses repainting while children load; the finally block
				// guarantees the matching EndUpdate even when loading throws.
				_fromLibraryTreeView.BeginUpdate();

				try
				{
					///
					/// Load child nodes and articles.
					/// 
					if (treeNode.IsWrong == true)
						treeNode.IsLoaded = false;
					// A node previously marked wrong has IsLoaded cleared first, so this call
					// retries the read instead of keeping the earlier failed state.
					treeNode.LoadChildNodes(false, false, true, false);
					// A folder shows that it can be expanded (and its content dragged) only once its
					// own child nodes are read; one that can't be read stays marked as wrong.
					foreach (NavigatorTreeNode childNode in treeNode.Nodes)
					{
						// Per-child failures are swallowed so that one unreadable folder does not
						// cancel expanding its parent.
						try { childNode.LoadChildNodes(false, false, true, false); }
						catch (Exception) { }
					}
				}
				catch (Exception exception)
				{
					///
					/// Cancel the expansion and show the information to user.
					/// 
					((System.ComponentModel.CancelEventArgs)e).Cancel = true;

					// Only a failure loading the expanded node itself reaches this point. The
					// expansion is cancelled, and answering Yes sends the error to the report
					// dialog, because an empty message skips ReportError's second prompt.
					string message = string.Format(
						NetNotesConfigurationSettings.ResourceManager.GetString(
						"Message.FolderLoadWrong"),
						"\n");
					string caption = NetNotesConfigurationSettings.ResourceManager.GetString(
						"Message.Error");

					DialogResult dialogResult = MessageBox.Show(
						this,
						message,
						caption,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Error);

					if (dialogResult == DialogResult.Yes)
					{
						this.ReportError(exception, string.Empty);
					}
				}
				finally
				{
					_fromLibraryTreeView.EndUpdate();
				}
			}
		}

		private void _toLibraryTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Same loading logic as the source tree, applied to nodes of the target tree.
			NavigatorTreeNode treeNode = (NavigatorTreeNode)e.Node;
			if (treeNode != null)
			{
				_toLibraryTreeView.BeginUpdate();

				try
				{
					///
					/// Load child nodes and articles.
					/// 
					if (treeNode.IsWrong == true)
						treeNode.IsLoaded = false;
					treeNode.LoadChildNodes(false, false, true, false);
					// A folder shows that it can be expanded (and its content dragged) only once its
					// own child nodes are read; one that can't be read stays marked as wrong.
					foreach (NavigatorTreeNode childNode in treeNode.Nodes)
					{
						try { childNode.LoadChildNodes(false, false, true, false); }
						catch (Exception) { }
					}
				}
				catch (Exception exception)
				{
					///
					/// Cancel the expansion and show the information to user.
					/// 
					((System.ComponentModel.CancelEventArgs)e).Cancel = true;

					string message = string.Format(
						NetNotesConfigurationSettings.ResourceManager.GetString(
						"Message.FolderLoadWrong"),
						"\n");
					string caption = NetNotesConfigurationSettings.ResourceManager.GetString(
						"Message.Error");

					DialogResult dialogResult = MessageBox.Show(
						this,
						message,
						caption,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Error);

					if (dialogResult == DialogResult.Yes)
					{
						this.ReportError(exception, string.Empty);
					}
				}
				finally
				{
					_toLibraryTreeView.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Show the SelectToBeZippedLibraryDialog.
		/// </summary>
		private void _archiveButton_Click(object sender, System.EventArgs e)
		{
			// Archiving is only offered once both libraries are chosen; ValidateForm shows the
			// missing-selection message otherwise.
			if (ValidateForm() == true)
			{
				using (SelectToBeZippedLibraryDialog selectToBeZippedLibraryDialog =
						   new SelectToBeZippedLibraryDialog())
				{
					selectToBeZippedLibraryDialog.ShowDialog(this);
				}
			}
		}

		/// <summary>
		/// Archive from library.
		/// </summary>
		public void ArchiveFromLibary()
		{
			// Public entry point that opens the backup dialog for the chosen source root. If no
			// source is chosen, the node passed is null.
			using (BackupLibraryDialog backupLibraryDialog = new BackupLibraryDialog(_fromLibraryNode))
			{
				backupLibraryDialog.ShowDialog(this);
			}
		}

		/// <summary>
		/// Archive to library.
		/// </summary>
		public void ArchiveToLibary()
		{
			// Counterpart for the target root, which is passed to BackupLibraryDialog.
			using (BackupLibraryDialog backupLibraryDialog = new BackupLibraryDialog(_toLibraryNode))
			{
				backupLibraryDialog.ShowDialog(this);
			}
		}

		private void _fromLibraryTreeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// Recorded before DoDragDrop starts, because the drag target's handlers need to know
			// which button began the drag.
			_mouseButton = e.Button;

			// Both effects are allowed here, and DragEnter narrows the choice.
			this.DoDragDrop(e.Item, DragDropEffects.Copy | DragDropEffects.Move);
		}

		private void _toLibraryTreeView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (_mouseButton == System.Windows.Forms.MouseButtons.Right)
			{
				// A right-button drag proposes Move and any other button proposes Copy. DragDrop
				// later reads e.Effect to decide whether to remove the source.
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void _toLibraryTreeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The dragged item comes back under the NavigatorTreeNode type name, which DoDragDrop
			// used when it was given the node object.
			NavigatorTreeNode sourceTreeNode = (NavigatorTreeNode)e.Data.GetData(typeof(NavigatorTreeNode).FullName);
			string message = "";
			string caption = "";

			#region Confirm to move node or article

			if (_mouseButton == System.Windows.Forms.MouseButtons.Right)
			{
				// Dropping a whole library root is always a copy: the effect is forced to Copy, so
				// the removal step below never runs for a library.
				if (sourceTreeNode.IsLibrary)
				{
					message = NetNotesConfigurationSettings.ResourceManager.GetString(
					"Message.CopyLibraryOnly");
					caption = NetNotesConfigurationSettings.ResourceManager.GetString(
						"Message.Confirm");

					e.Effect = DragDropEffects.Copy;
				}
				else
				{
					message = NetNotesConfigurationSettings.ResourceManager.GetString(
					"Message.ComfirmMoveNode");
					caption = NetNotesConfigurationSettings.ResourceManager.GetString(
						"Message.Confirm");
				}
			}
			else
			{
				message = NetNotesConfigurationSettings.ResourceManager.GetString(
					"Message.ComfirmCopyNode");
				caption = NetNotesConfigurationSettings.ResourceManager.GetString(
					"Message.Confirm");
			}

			DialogResult dialogResult = MessageBox.Show(
				this,
				message,
				caption,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);

			if (dialogResult == DialogResult.Yes)
			{
				#endregion

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				try
				{
					#region Check License

					// Same threshold rule as the Merge button, but it counts only the dragged node
					// rather than its whole library, plus the target library.
					if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial == true)
					{
						///
						/// Clear off ProductUnlockCode.
						/// 
						NetNotesConfigurationSettings.LicenseManager.ProductUnlockCode = "";

						((MainForm)Owner).EnableRegistrationMenuItem();

						Int32 thresholdValue1 = (Int32)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
						if (thresholdValue1 > 69)
							thresholdValue1 = 69;

						Int32 thresholdValue2 = (Int32)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
						if (thresholdValue2 > 100)
							thresholdValue2 = 100;

						///
						/// Check the total number of notes.
						/// 
						int totalNoteCount = sourceTreeNode.CountArticleNode(true, thresholdValue2) +
							_toLibraryNode.CountArticleNode(true, thresholdValue2);

						if (totalNoteCount >= thresholdValue2)
						{
							throw new LicenseException(typeof(MergeLibrariesDialog), this,
								"This copy of the software is not licenced.");
						}
						else if (totalNoteCount >= thresholdValue1)
						{
							message = string.Format(
								NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"),
								"\n");
							caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");

							dialogResult = MessageBox.Show(
								this,
								message,
								caption,
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Warning);

							if (dialogResult == DialogResult.Yes)
							{
								using (RegistrationDialog registrationDialog = new RegistrationDialog())
								{
									registrationDialog.ShowDialog(this);
								}
							}
						}
					}

					#endregion

					// Drops carrying any other data type skip straight to resetting the cursor.
					if (e.Data.GetDataPresent(typeof(NavigatorTreeNode).FullName, false))
					{
						Point position;
						// The drop coordinates are screen-based, so they are converted to
						// tree-client coordinates before the hit test.
						position = ((System.Windows.Forms.TreeView)sender).PointToClient(
							new Point(e.X, e.Y));
						NavigatorTreeNode targetTreeNode = ((System.Windows.Forms.TreeView)
							sender).GetNodeAt(position) as NavigatorTreeNode;

						#region Move treeNode

						if (targetTreeNode != null)
						{
							// A write into a read-only target is refused, and so is a move out of
							// a read-only source. A copy from a read-only source is still allowed.
							if (targetTreeNode.LibraryNode.ReadOnly ||
								(sourceTreeNode.LibraryNode.ReadOnly && _mouseButton == System.Windows.Forms.MouseButtons.Right))
							{
								message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NomergeForDemoLib");
								caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");

								MessageBox.Show(
									this,
									message,
									caption,
									MessageBoxButtons.OK,
									MessageBoxIcon.Warning);

								System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

								return;
							}

							///
							/// Load treeNode and/or articles.
							/// 
							try
							{
								if (targetTreeNode.IsWrong == true)
									targetTreeNode.IsLoaded = false;
								// Loads the target's children before copying into it. A failure is
								// reported here and then rethrown, so the outer catch also shows
								// the merge-failed message.
								targetTreeNode.LoadChildNodes(false, false, true, false);
							}
							catch (Exception exception)
							{
								message = string.Format(
									NetNotesConfigurationSettings.ResourceManager.GetString(
									"Message.FolderLoadWrong"),
									"\n");
								caption = NetNotesConfigurationSettings.ResourceManager.GetString(
									"Message.Error");

								dialogResult = MessageBox.Show(
									this,
									message,
									caption,
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Error);

								if (dialogResult == DialogResult.Yes)
								{
									this.ReportError(exception, string.Empty);
								}

								///
								/// Rethrow the exception.
								/// 
								throw exception;
							}

							///
							/// Only copy into a target node that loaded correctly.
							/// 
							if (targetTreeNode.IsWrong == false)
							{
								// A drop onto an article goes into that article's parent folder
								// instead.
								if (targetTreeNode.IsArticle)
								{
									targetTreeNode = targetTreeNode.Parent as NavigatorTreeNode;
								}

								///
								/// Copy node.
								/// 
								NavigatorTreeNode.CopyNode(sourceTreeNode, targetTreeNode, true);

								///
								/// Determine if remove source node.
								/// 
								if (!sourceTreeNode.IsLibrary && !sourceTreeNode.IsRecyleBin && e.Effect == DragDropEffects.Move)
								{
									// Removal happens only for a non-library, non-recycle-bin node
									// dropped as a Move.
									NavigatorTreeNode oldParentNode = sourceTreeNode.Parent as NavigatorTreeNode;
									if (oldParentNode != null)
									{
										// A moved node goes into the source library's recycle bin.
										// A node already in the recycle bin is removed from its
										// parent outright instead.
										if (sourceTreeNode.IsInRecycleBin == false)
										{
											NavigatorTreeNode.MoveNode(
												sourceTreeNode, _fromLibraryNode.GetRecycleBinNode(),
												false);
										}
										else
										{
											oldParentNode.RemoveChild(sourceTreeNode);
										}
									}
								}

								message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.MergeSuccessfully");
								caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");

								MessageBox.Show(
									this,
									message,
									caption,
									MessageBoxButtons.OK,
									MessageBoxIcon.Information);
							}
						}
						else
						{
							// Dropping onto empty space in the target tree copies nothing and only
							// warns.
							message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoMergeTarget");
							caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");

							MessageBox.Show(
								this,
								message,
								caption,
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
						}

						#endregion
					}

					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
				catch (Exception exception)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

					if (exception is LicenseException)
					{
						message = string.Format(
							string.Format(
							NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"),
							"\n"),
							"\n");
						caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

						dialogResult = MessageBox.Show(
							this,
							message,
							caption,
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Error);

						if (dialogResult == DialogResult.Yes)
						{
							using (RegistrationDialog registrationDialog = new RegistrationDialog())
							{
								registrationDialog.ShowDialog(this);
							}

							// After registration the whole drop handler runs again with the same
							// arguments. This repeats the confirmation prompt and the license
							// check.
							_toLibraryTreeView_DragDrop(sender, e);
						}
					}
					else
					{
						message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.MergeFailed");
						this.ReportError(exception, message);
					}
				}
			}
		}

		/// <summary>
		/// Merge help.
		/// </summary>
		private void _helpButton_Click(object sender, System.EventArgs e)
		{
			string message = string.Format(
				NetNotesConfigurationSettings.ResourceManager.GetString(
				"Message.MergeHelp"),
				"\n",
				"\n",
				"\n");

			// Shown as a popup at the mouse position instead of a modal message box. The format
			// receives a newline for each of its three placeholders.
			Help.ShowPopup(this, message, Cursor.Position);
		}

		#region Report Exception

		/// <summary>
		/// Report the exception.
		/// </summary>
		/// <param name="exception">Exception to report.</param>
		/// <param name="message">Message if any.</param>
		private void ReportError(Exception exception, string message)
		{
			///
			/// Log exception.
			/// 
			NetNotesConfigurationSettings.LogManager.Publish(exception);

			// Starts as Yes, so a null or empty message skips the prompt and goes straight to the
			// report dialog. Otherwise the user's Yes or No decides.
			DialogResult result = DialogResult.Yes;

			if (message != null)
			{
				if (message.Length > 0)
				{
					string caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

					result = MessageBox.Show(
						this, message, caption,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Error);
				}
			}

			if (result == DialogResult.Yes)
			{
				// The report dialog is shown without an owner. The exception has already been
				// logged before any prompt, so declining only skips the dialog.
				using (NoRestartReportErrorDialog reportErrorDialog =
						   new NoRestartReportErrorDialog(exception))
				{
					reportErrorDialog.ShowDialog();
				}
			}
		}

		#endregion

		#endregion
	}

}
