/*
 * Edits one anchor in an article, either as a stored attachment file in the article's attachment
 * folder or as a plain hyperlink, depending on the anchor's name. OnLoad picks the mode and fills
 * the boxes from the anchor's decoded href. Replace With lets the user pick a different file and
 * only fills the boxes. The OK handler does the file work: it copies, renames or deletes files,
 * then rewrites the anchor's href and name and updates the node's Attachments list.
 */
namespace Calterix.NetNotes
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    using Calterix.Framework.IO;
    using Calterix.Framework.Log;
    using Calterix.Framework.Licensing;
    using Calterix.Framework.WinForms;
    using Calterix.NetNotes.Components;
    using Calterix.NetNotes.Configuration;
    using System.Web;

    /// <summary>
    /// Summary description for EditAttachmentLinkDialog.
    /// </summary>
    public class EditAttachmentLinkDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		/// <summary>
		/// Node that owns the anchor; its AttachmentPath, Text and Attachments are read and changed
		/// by the OK handler.
		/// </summary>
		private NavigatorTreeNode _articleNode = null;
		/// <summary>
		/// Anchor being edited; its name chooses the mode and its href is both read on load and
		/// rewritten on OK.
		/// </summary>
		private Calterix.Framework.Html.IHTMLAnchorElement _attachmentLink = null;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Button _cancelButton;
		/// <summary>
		/// Read-only; in attachment mode it holds the attachment folder with a trailing backslash
		/// until Replace With puts another folder there, and the OK handler compares it to tell the
		/// two cases apart.
		/// </summary>
		private System.Windows.Forms.TextBox _locationTextBox;
		private System.Windows.Forms.TextBox _nameTextBox;
        private Calterix.Framework.WinForms.RequiredFieldValidator _nameRequiredFieldValidator;
		private Calterix.Framework.WinForms.RegularExpressionValidator _nameRegularExpressionValidator;
		private System.Windows.Forms.Label _locationLabel;
        private System.Windows.Forms.Label _nameLabel;
        private Button _replaceWithButton;
        private OpenFileDialog _selectAttachmentFileDialog;
        /// <summary>
        /// Shares its position with the name box; OnLoad shows only one of the two.
        /// </summary>
        private TextBox _newLinkTextBox;

        public EditAttachmentLinkDialog(NavigatorTreeNode articleNode, Calterix.Framework.Html.IHTMLAnchorElement attachmentLink)
        {
            this.InitializeComponent();
            // Replaces the designer's English texts; OnLoad then overwrites the title and labels
            // again for the chosen mode.
            this.ApplyCulture();
            this.ChangeSize();

            // Both fields are first read in OnLoad, so they must be set before the form is shown.
            this._articleNode = articleNode;
            this._attachmentLink = attachmentLink;
        }

		private void ChangeToXPStyleForButtonBase()
		{
            // Both version parts must exceed their bounds, so 5.1 passes while 5.0 and 6.0 do not;
            // the option must equal 1 and a manifest file must sit beside the executable.
            if (
                Environment.OSVersion.Version.Major > 4
                && Environment.OSVersion.Version.Minor > 0
                && NetNotesOptionSettings.WindowsVisualStyle == 1
                && FileManager.Exists(Application.ExecutablePath + ".manifest")
            )
            {
                for (int i=0; i<this.Controls.Count; i++)
                {
                    if (this.Controls[i] is ButtonBase)
                    {
                        ((ButtonBase)this.Controls[i]).FlatStyle = FlatStyle.System;
                    }
                    // Buttons nested in containers are reached only through this recursion.
                    this.RecursivelyFormatForWinXP(this.Controls[i]);
                }
            }
		}

		private void RecursivelyFormatForWinXP(Control control)
		{
			for (int i=0; i<control.Controls.Count; i++)
			{
				if (control.Controls[i] is ButtonBase)
				{
					((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
				}
				// Recursion stops at controls without children because the loop body then never
				// runs.
				if (control.Controls.Count > 0)
				{
					this.RecursivelyFormatForWinXP(control.Controls[i]);
				}
			}
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
			this.ChangeToXPStyleForButtonBase();

			string href = this._attachmentLink.href;
			// Anchors whose name contains "CalterixNetNotes" are treated as stored attachments and
			// all others as plain hyperlinks. The same test is repeated in the OK handler and in
			// Replace With, and new attachments get that prefix, so all four places must stay in
			// step.
			if (this._attachmentLink.name != null && this._attachmentLink.name.Length > 0 && this._attachmentLink.name.IndexOf("CalterixNetNotes") >= 0)
			{
				href = System.Web.HttpUtility.HtmlDecode(System.Web.HttpUtility.UrlDecode(href));
				// The first character may not be a separator, wildcard, quote, pipe, angle
				// bracket, dot or space, and the last may not be a dot or space; middle characters
				// may be dots or spaces. "report.txt" passes, while ".txt" and "a " fail.
				this._nameRegularExpressionValidator.ValidationExpression = @"^[^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?$";
				// The file name is the text after the last slash; with the example above it is "My
				// File.txt", and an href ending in "/" gives an empty name.
				string tmpName = href.Substring(href.LastIndexOf("/")+1);
				this._locationTextBox.Text = String.Format("{0}\\", this._articleNode.AttachmentPath);
				this._nameTextBox.Text = tmpName;
				this._newLinkTextBox.Visible = false;
				this._nameTextBox.Visible = true;
				this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.EditAttachmentLink");
				this._locationLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.LocationColon");
				this._nameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.AttachmentName");
				if (tmpName.Length == 0)
				{
					this._okButton.Enabled = false;
				}
			}
			else
			{
				// The href is shown undecoded here, unlike in attachment mode.
				this._locationTextBox.Text = href;
				this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.EditHyperLink");
				this._newLinkTextBox.Visible = true;
				this._nameTextBox.Visible = false;
				this._locationLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.CurrentLink");
				this._nameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.NewLink");
				this._newLinkTextBox.Text = href;
				this._newLinkTextBox.Select();
			}
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
                if(components != null)
                    components.Dispose();
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditAttachmentLinkDialog));
			this._locationLabel = new System.Windows.Forms.Label();
			this._nameLabel = new System.Windows.Forms.Label();
			this._okButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this._locationTextBox = new System.Windows.Forms.TextBox();
			this._nameTextBox = new System.Windows.Forms.TextBox();
			this._nameRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
			this._nameRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
			this._replaceWithButton = new System.Windows.Forms.Button();
            this._selectAttachmentFileDialog = new System.Windows.Forms.OpenFileDialog();
            this._newLinkTextBox = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this._nameRequiredFieldValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._nameRegularExpressionValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// _locationLabel
			// 
			this._locationLabel.Location = new System.Drawing.Point(16, 11);
			this._locationLabel.Name = "_locationLabel";
			this._locationLabel.Size = new System.Drawing.Size(96, 23);
			this._locationLabel.TabIndex = 4;
			this._locationLabel.Text = "Location:";
			// 
			// _nameLabel
			// 
			this._nameLabel.Location = new System.Drawing.Point(16, 42);
			this._nameLabel.Name = "_nameLabel";
			this._nameLabel.Size = new System.Drawing.Size(96, 23);
			this._nameLabel.TabIndex = 5;
			this._nameLabel.Text = "Name:";
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Location = new System.Drawing.Point(203, 82);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(110, 28);
            this._okButton.TabIndex = 1;
            this._okButton.Text = "OK";
            this._okButton.Click += new System.EventHandler(_okButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.CausesValidation = false;
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(322, 82);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(110, 28);
            this._cancelButton.TabIndex = 2;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.Click += new System.EventHandler(_cancelButton_Click);
			// 
			// _locationTextBox
			// 
			this._locationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._locationTextBox.Location = new System.Drawing.Point(120, 13);
			this._locationTextBox.Name = "_locationTextBox";
			this._locationTextBox.ReadOnly = true;
			this._locationTextBox.Size = new System.Drawing.Size(312, 13);
			this._locationTextBox.TabIndex = 3;
			this._locationTextBox.TabStop = false;
			this._locationTextBox.Text = "";
            // 
            // _nameTextBox
            // 
            this._nameTextBox.Location = new System.Drawing.Point(120, 42);
            this._nameTextBox.Name = "_nameTextBox";
            this._nameTextBox.Size = new System.Drawing.Size(312, 20);
            this._nameTextBox.TabIndex = 0;
            this._nameTextBox.Text = "";
            this._nameTextBox.KeyDown += new KeyEventHandler(this._nameTextBox_KeyDown);
            this._nameTextBox.TextChanged += new EventHandler(this._nameTextBox_TextChanged);
            // 
			// _nameRequiredFieldValidator
			// 
            this._nameRequiredFieldValidator.ControlToValidate = this._nameTextBox;
			this._nameRequiredFieldValidator.ErrorMessage = "The attachment name is required";
			this._nameRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_nameRequiredFieldValidator.Icon")));
			this._nameRequiredFieldValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
			// 
			// _nameRegularExpressionValidator
			// 
			this._nameRegularExpressionValidator.ControlToValidate = this._nameTextBox;
			this._nameRegularExpressionValidator.ErrorMessage = "The attachment name is invalid.";
			this._nameRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_nameRegularExpressionValidator.Icon")));
			this._nameRegularExpressionValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
			// 
			// _replaceWithButton
			// 
			this._replaceWithButton.Location = new System.Drawing.Point(23, 82);
			this._replaceWithButton.Name = "_replaceWithButton";
			this._replaceWithButton.Size = new System.Drawing.Size(171, 28);
			this._replaceWithButton.TabIndex = 3;
			this._replaceWithButton.Text = "Replace With";
			this._replaceWithButton.Click += new EventHandler(this._replaceWithButton_Click);
            // 
            // _newLinkTextBox
            // 
            this._newLinkTextBox.Location = new System.Drawing.Point(120, 42);
            this._newLinkTextBox.Name = "_newLinkTextBox";
            this._newLinkTextBox.Size = new System.Drawing.Size(312, 20);
            this._newLinkTextBox.TabIndex = 0;
            this._newLinkTextBox.Text = "";
            this._newLinkTextBox.Visible = false;
            // 
            // EditAttachmentLinkDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
            this.ClientSize = new System.Drawing.Size(449, 123);
            this.Controls.Add(this._newLinkTextBox);
            this.Controls.Add(this._nameTextBox);
			this.Controls.Add(this._locationTextBox);
			this.Controls.Add(this._replaceWithButton);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._nameLabel);
            this.Controls.Add(this._locationLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EditAttachmentLinkDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Attachment Link";
			((System.ComponentModel.ISupportInitialize)(this._nameRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._nameRegularExpressionValidator)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void _okButton_Click(object sender, System.EventArgs e)
		{
			string originalName = this._attachmentLink.name;
			if (originalName != null && originalName.Length > 0 && originalName.IndexOf("CalterixNetNotes") >= 0)
			{
				string tmpDestination = String.Format("{0}\\{1}", this._articleNode.AttachmentPath, this._nameTextBox.Text.Trim());
				DirectoryManager.Create(this._articleNode.AttachmentPath, false);
				// .NET's URI class normalizes all URIs and replaces
				// DirectorySeparatorChars with UrlDirectorySeparatorChars.
				// Restore the directory separators.
				string tmpSource = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(this._attachmentLink.href));

				string tmpPath = tmpSource.Substring(8); // Remove file:///
				tmpPath = tmpPath.Replace("/", DirectoryManager.DirectorySeparatorChar);
				// The attachment's own file is copied unless Replace With chose another one.
				string tmpCopySource = this._locationTextBox.Text.Trim() + this._nameTextBox.Text.Trim();
				// Case-insensitive; an unchanged location means the attachment's current file is
				// the source, so the step is a rename, whereas a folder set by Replace With makes
				// the source that folder plus the name.
				if (String.Compare(this._locationTextBox.Text, String.Format("{0}\\", this._articleNode.AttachmentPath), true) == 0)
				{
					tmpCopySource = tmpPath;
				}
				// Copy errors are caught, and a file already at the destination is not
				// overwritten. Success needs the copy to finish, or source and destination to be
				// the same path, and the destination to exist afterwards.
				bool tmpCopied = false;
				try
				{
					// Keeping the same name makes source and destination equal, so nothing is
					// copied and the step still counts as success.
					if (String.Compare(tmpCopySource, tmpDestination, true) != 0)
					{
						System.IO.File.Copy(tmpCopySource, tmpDestination, false);
					}
					tmpCopied = true;
				}
				catch
				{
				}
				finally
				{
					if (tmpCopied && FileManager.Exists(tmpDestination))
					{
						// The old file is removed unless it is the destination itself, which turns
						// a rename into a move and drops the replaced file.
						if (String.Compare(tmpPath, tmpDestination, true) != 0)
						{
							FileManager.Delete(tmpPath);
						}
						// The href is rebuilt with forward slashes and no URL encoding, so a later
						// OnLoad's decode gives back the same path.
						this._attachmentLink.put_href(String.Format("file:///{0}", tmpDestination.Replace(DirectoryManager.DirectorySeparatorChar, "/")));
						// Only the first entry whose Name matches the anchor's name, ignoring
						// case, gets the new Uri; if none match, the list is left unchanged.
						foreach (Attachment a in this._articleNode.Attachments)
						{
							if (String.Compare(a.Name, originalName, true) == 0)
							{
								a.Uri = String.Format("{0}/{1}", this._articleNode.Text, this._nameTextBox.Text.Trim());
								break;
							}
						}
					}
					else
					{
						string tmpMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.CanotCopyAttachmentFile");
						string tmpCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
						MessageBox.Show(this, tmpMessage, tmpCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			else
			{
				string tmpHref = this._newLinkTextBox.Text.Trim();
				// Text naming an existing file turns the hyperlink into a stored attachment; any
				// other text is kept as a plain href.
				if (FileManager.Exists(tmpHref))
				{
					DirectoryManager.Create(this._articleNode.AttachmentPath, false);
					// C:\Docs\a.pdf gives a.pdf, stored as AttachmentPath\a.pdf.
					string tmpFileName = tmpHref.Substring(tmpHref.LastIndexOf(DirectoryManager.DirectorySeparatorChar)+1);
					string tmpDestination = String.Format("{0}\\{1}", this._articleNode.AttachmentPath, tmpFileName);
					bool tmpCopied = false;
					try
					{
						if (String.Compare(tmpHref, tmpDestination, true) != 0)
						{
							System.IO.File.Copy(tmpHref, tmpDestination, false);
						}
						tmpCopied = true;
					}
					catch
					{
					}
					finally
					{
						if (tmpCopied && FileManager.Exists(tmpDestination))
						{
							// The prefix makes the anchor count as an attachment when the dialog
							// is opened again; the GUID keeps each name distinct.
							string attachmentName = "CalterixNetNotes-" + Guid.NewGuid().ToString();
							this._attachmentLink.put_name(attachmentName);
							this._attachmentLink.put_href(String.Format("file:///{0}", tmpDestination.Replace(DirectoryManager.DirectorySeparatorChar, "/")));
							Attachment attachment = new Attachment();
							attachment.AttachmentType = AttachmentType.File;
							attachment.Name = attachmentName;
							attachment.Uri = String.Format("{0}/{1}", this._articleNode.Text, tmpFileName);
							this._articleNode.Attachments.Add(attachment);
						}
						else
						{
							string tmpMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.CanotCopyAttachmentFile");
							string tmpCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
							MessageBox.Show(this, tmpMessage, tmpCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
				else
				{
					this._attachmentLink.put_href(tmpHref);
				}
			}
			
			// Runs after both branches whether or not the copy succeeded, and the button's
			// DialogResult is OK.
			this.Close();
		}

		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			// CausesValidation is off on this button, so the name validators cannot hold the
			// dialog open.
			this.Close();
		}

		private void ApplyCulture()
		{
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.EditAttachmentLink");
			this._locationLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.LocationColon");
			this._nameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.AttachmentName");
			this._replaceWithButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.ReplaceWith");
			this._okButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.OK");
			this._cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
			this._nameRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.AttachmentNameRequired");
			// The resource is used as a format string, with the invalid-name message as its first
			// argument and a line break as each of the other three.
			this._nameRegularExpressionValidator.ErrorMessage = String.Format(
				NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"), 
				NetNotesConfigurationSettings.ResourceManager.GetString("Message.AttachmentNameInvalid"),
				"\n",
				"\n",
				"\n"
				);
		}

        /// <summary>
        /// Change size of elements depend on LargeButtons option.
        /// </summary>
        private void ChangeSize()
        {
            // Only OK and Cancel are resized; Replace With keeps its designer size.
            this._okButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            this._okButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
            this._cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            this._cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
        }

        private void _nameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts as OK, and marking the key handled stops further processing of it.
            if (e.KeyCode == Keys.Enter)
            {
                this._okButton.PerformClick();
                e.Handled = true;
            }
        }

        private void _nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // A name of only spaces, such as "   ", disables OK just as an empty one does.
            if (this._nameTextBox.Text.Trim().Length == 0)
            {
                this._okButton.Enabled = false;
            }
            else
            {
                this._okButton.Enabled = true;
            }
        }

        private void _replaceWithButton_Click(object sender, EventArgs e)
        {
            this._selectAttachmentFileDialog.Filter = 
                "Zip files (*.zip)|*.zip" +
                "|Exe files (*.exe)|*.exe" +
                "|Html files (*.html)|*.html" +
                "|Text files (*.txt)|*.txt" +
                "|PDF files (*.pdf)|*.pdf" +
                "|Word files (*.doc)|*.doc" +
                "|GIF files (*.gif)|*.gif" +
                "|JPG files (*.jpg)|*.jpg" +
                "|All files (*.*)|*.*";

            if (this._selectAttachmentFileDialog.ShowDialog() == DialogResult.OK)
            {
				string tmpNewFilePath = this._selectAttachmentFileDialog.FileName;
                // The chosen file's name is the part after the last separator.
                string tmpNewFileName = tmpNewFilePath.Substring(tmpNewFilePath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);
                // OnLoad and the OK handler decode hrefs, so a name that changes when decoded
                // would not survive a round trip.
                string tmpNewFileNameDecoded = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(tmpNewFileName));

                // The match is case-insensitive and anywhere in the path, not only at its start,
                // so any file under the attachment folder is refused.
                if (tmpNewFilePath.ToLower().IndexOf(this._articleNode.AttachmentPath.ToLower()) >= 0) // if selected file path same as component location
                {
                    string tmpMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NewAttachmentPathWrong");
                    string tmpCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                    MessageBox.Show(this, tmpMessage, tmpCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (FileManager.Exists(String.Format("{0}\\{1}", this._articleNode.AttachmentPath, tmpNewFileName))) // if new attachment file already exists in the article folder
                {
                    string tmpMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NewAttachmentNameFound");
                    string tmpCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                    MessageBox.Show(this, tmpMessage, tmpCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (String.Compare(tmpNewFileName, tmpNewFileNameDecoded, true) != 0)
                {
                    string tmpMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NewAttachmentNameWrong");
                    string tmpCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                    MessageBox.Show(this, tmpMessage, tmpCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (this._attachmentLink.name != null && this._attachmentLink.name.Length > 0 && this._attachmentLink.name.IndexOf("CalterixNetNotes") >= 0)
                    {
                        // Keeps the folder with its trailing separator, so C:\Docs\new.pdf gives
                        // C:\Docs\; the OK handler then joins it with the name to rebuild the
                        // source path.
                        string tmpLocation = tmpNewFilePath.Substring(0, tmpNewFilePath.Length - tmpNewFileName.Length);

                        this._locationTextBox.Text = tmpLocation;
                        this._nameTextBox.Text = tmpNewFileName;
                    }
                    else
                    {
                        // In hyperlink mode the full path goes into the new-link box, and on OK an
                        // existing file there is turned into an attachment.
                        this._newLinkTextBox.Text = tmpNewFilePath;
                    }
                }
            }
        }
	}
}
