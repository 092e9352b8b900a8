/*
 * Asks the user to confirm downloading the attachment behind an HTML anchor, then downloads it on
 * a worker thread into the article node's attachment folder and repoints the anchor at the saved
 * copy. The constructor stores the node and anchor, and OnLoad shows the anchor's href and
 * disables OK when it is empty. OK starts DownloadAttachment on a new thread. That method first
 * fetches the URL into the cache to learn a file name, then downloads again to a unique name under
 * AttachmentPath and records an Attachment on the node. It finally posts back to the dialog's
 * thread to report and close. The form is also the download's IBindStatusCallback, so OnProgress
 * drives the progress bar, and _inProgress tells AbortDownloadThread whether a download still
 * needs stopping.
 */
namespace Calterix.NetNotes
{
	using System;
	using System.Web;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;
	using Calterix.Framework.Html;
	using Calterix.Framework.IO;
	using Calterix.Framework.WinForms;
	using Calterix.NetNotes.Components;
	using Calterix.NetNotes.Configuration;

	public class DownloadAttachmentDialog : System.Windows.Forms.Form,
		Calterix.NetNotes.Components.IBindStatusCallback
	{
		#region Custom Members

		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.TextBox _locationTextBox;
		private System.Windows.Forms.PictureBox _downloadIconPictureBox;
		private System.Windows.Forms.ProgressBar _theProgressBar;
		private System.Windows.Forms.Label _questionLabel;

		private System.ComponentModel.Container components = null;
		private Calterix.Framework.Html.HtmlDocument _article = new Calterix.Framework.Html.HtmlDocument();
		private NavigatorTreeNode _articleNode = null;
		private IHTMLAnchorElement _attachmentLink = null;
		private Thread _downloadThread = null;
		/// <summary>
		/// Set on the worker when DownloadAttachment begins and cleared on the dialog's thread just
		/// before Close; AbortDownloadThread acts only while it is true.
		/// </summary>
		private bool _inProgress = false;
		private string _attachmentPath = string.Empty;

		#endregion Custom Members

		#region Constructor

		public DownloadAttachmentDialog(
			NavigatorTreeNode articleNode,
			IHTMLAnchorElement attachmentLink)
		{
			this.InitializeComponent();
			this.ApplyCulture();
			this.ChangeSize();

			_articleNode = articleNode;
			_attachmentLink = attachmentLink;

			_article.Load(_articleNode.Path);
		}

		#endregion Constructor

		#region Method Overrides

		#region protected 

		private void ChangeToXPStyleForButtonBase()
		{
			// Buttons get the system flat style only when the OS major version is at least 5 and
			// the minor at least 1, the visual style option equals 1, and a manifest file sits
			// next to the executable.
			if (((Environment.OSVersion.Version.Major >= 5 && Environment.OSVersion.Version.Minor >= 1) && 
				NetNotesOptionSettings.WindowsVisualStyle == 1) && 
				FileManager.Exists(Application.ExecutablePath + ".manifest"))
			{
				for (int i=0; i < this.Controls.Count; i++)
				{
					if (this.Controls[i] is ButtonBase)
					{
						((ButtonBase)this.Controls[i]).FlatStyle = System.Windows.Forms.FlatStyle.System;
					}

					// Children are visited even when the top control is not a button, so buttons
					// nested inside containers are styled too.
					RecursivelyFormatForWinXP(this.Controls[i]);
				}
			}
		}

		/// <summary>
		/// Sets the system flat style on each ButtonBase below control, descending depth-first into
		/// every child.
		/// </summary>
		private void RecursivelyFormatForWinXP(Control control)
		{
			for (int j=0; j < control.Controls.Count; j++)
			{
				if (control.Controls[j] is ButtonBase)
				{
					((ButtonBase)control.Controls[j]).FlatStyle = System.Windows.Forms.FlatStyle.System;
				}

				if (control.Controls.Count > 0)
				{
					this.RecursivelyFormatForWinXP(
						control.Controls[j]);
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			this.ChangeToXPStyleForButtonBase();

			// With an empty href, OK stays disabled, so no download can start.
			_locationTextBox.Text = _attachmentLink.href;

			if (_locationTextBox.Text.Length == 0)
				_okButton.Enabled = false;
		}

		/// <summary>
		/// Closing by any route, the title bar included, aborts a running download first.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			this.AbortDownloadThread();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#endregion Method Overrides

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this._okButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this._locationTextBox = new System.Windows.Forms.TextBox();
			this._questionLabel = new System.Windows.Forms.Label();
			this._downloadIconPictureBox = new System.Windows.Forms.PictureBox();
			this._theProgressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// _okButton
			// 
			this._okButton.Location = new System.Drawing.Point(280, 82);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(110, 28);
			this._okButton.TabIndex = 0;
			this._okButton.Text = "OK";
			this._okButton.Click += new System.EventHandler(this._okButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.CausesValidation = false;
			this._cancelButton.Location = new System.Drawing.Point(400, 82);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(110, 28);
			this._cancelButton.TabIndex = 1;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
			// 
			// _locationTextBox
			// 
			this._locationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._locationTextBox.Location = new System.Drawing.Point(48, 42);
			this._locationTextBox.Name = "_locationTextBox";
			this._locationTextBox.ReadOnly = true;
			this._locationTextBox.Size = new System.Drawing.Size(456, 13);
			this._locationTextBox.TabIndex = 2;
			this._locationTextBox.TabStop = false;
			this._locationTextBox.Text = "";
			// 
			// _questionLabel
			// 
			this._questionLabel.Location = new System.Drawing.Point(16, 11);
			this._questionLabel.Name = "_questionLabel";
			this._questionLabel.Size = new System.Drawing.Size(499, 23);
			this._questionLabel.TabIndex = 7;
			this._questionLabel.Text = "Are you sure you want to download the following attachment?";
			// 
			// _downloadIconPictureBox
			// 
			this._downloadIconPictureBox.Location = new System.Drawing.Point(9, 38);
			this._downloadIconPictureBox.Name = "_downloadIconPictureBox";
			this._downloadIconPictureBox.Size = new System.Drawing.Size(22, 20);
			this._downloadIconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this._downloadIconPictureBox.TabIndex = 8;
			this._downloadIconPictureBox.TabStop = false;
			// 
			// _theProgressBar
			// 
			this._theProgressBar.Location = new System.Drawing.Point(16, 87);
			this._theProgressBar.Name = "_theProgressBar";
			this._theProgressBar.Size = new System.Drawing.Size(259, 18);
			this._theProgressBar.TabIndex = 9;
			this._theProgressBar.Visible = false;
			// 
			// DownloadAttachmentDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(526, 123);
			this.Controls.Add(this._theProgressBar);
			this.Controls.Add(this._downloadIconPictureBox);
			this.Controls.Add(this._questionLabel);
			this.Controls.Add(this._locationTextBox);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DownloadAttachmentDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Download Attachment";
			this.ResumeLayout(false);
		}

		#endregion

		#region Event Handling

		private void _okButton_Click(object sender, System.EventArgs e)
		{
			// A new thread is made per click, and OK is disabled right away so a second click
			// cannot start a parallel download.
			_downloadThread = new Thread(new ThreadStart(this.DownloadAttachment));

			_okButton.Enabled = false;
			_theProgressBar.Visible = true;

			_downloadThread.Start();
		}

		/// <summary>
		/// Runs on the worker thread started by _okButton_Click, and touches no form control
		/// directly except through BeginInvoke.
		/// </summary>
		public void DownloadAttachment()
		{
			bool result = false;
			// Set before any work, so Cancel during the first download can abort it.
			_inProgress = true;

			try
			{
				string url = _attachmentLink.href;
				// URLDownloadToCacheFile writes the cache file's name into this buffer.
				System.Text.StringBuilder tempfileBuffer = new System.Text.StringBuilder(1024);

				IntPtr pUnk;
				Guid riid = new Guid ("79eac9c1-baf9-11ce-8c82-00aa004ba90b");
				IntPtr ppvObj = IntPtr.Zero;

				pUnk = Marshal.GetIUnknownForObject(
					this);

				if (System.IntPtr.Zero != pUnk)
				{
					Marshal.QueryInterface (
						pUnk,
						ref riid, 
						out ppvObj);
				}
				
				// This first download goes to the cache only to obtain a local file name; any
				// nonzero return leaves result false.
				int retVal = (int)Win32ApiHelper.URLDownloadToCacheFile(
					System.IntPtr.Zero,                      // null for IUnknown caller
					url,                                     // URL to open
					tempfileBuffer,                          // Name of target file
					(uint)tempfileBuffer.Capacity,           // Size of file name buffer
					0,                                       // Reserved, specify 0
					this);                                   // IBindStatusCallback interface

				// URL was downloaded successfully
				if (retVal == 0)
				{							
					// Example: a cache path ending in report%20v2.pdf yields that last segment,
					// which UrlDecode turns into report v2.pdf; HtmlDecode then resolves entities
					// such as &amp;.
					string tempfile = tempfileBuffer.ToString().TrimEnd('\0');
					tempfile = tempfile.Replace("/", DirectoryManager.DirectorySeparatorChar);
					
					string tempFileName = tempfile.Substring(
						tempfile.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);

					tempFileName = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(tempFileName));

					// Validate the filename
					try
					{
						// A name that fails validation, is empty, is . or .., or holds invalid
						// characters becomes a new GUID plus the old extension, e.g. a GUID
						// followed by .pdf.
						FileManager.ValidateFilePath(tempFileName);

						if (!IsPlainFileName(tempFileName))
							throw new ArgumentException("tempFileName");
					}
					catch
					{
						string extension = string.Empty;
						if (tempFileName != null && tempFileName.Length > 0)
						{
							// Requiring the dot past index 0 means a name like .profile gives no
							// extension.
							if (tempFileName.LastIndexOf(".") > 0)
								extension = tempFileName.Substring(tempFileName.LastIndexOf("."));
						}

						if (!IsPlainFileName(extension))
							extension = string.Empty;

						tempFileName = string.Concat(
							Guid.NewGuid().ToString(),
							extension);
					}
							
					try
					{
						// The folder path ends with a separator so file names can be appended by
						// plain concatenation here and in DetermineUnusedName.
						string attachmentFilePath = string.Concat(_articleNode.AttachmentPath, DirectoryManager.DirectorySeparatorChar);
						DirectoryManager.Create(attachmentFilePath, false);

						string fileName = DetermineUnusedName(attachmentFilePath, tempFileName);

						// The URL is downloaded a second time, now to the final path; its return
						// value is not read, and success is judged only by whether the file exists
						// afterwards.
						Win32ApiHelper.URLDownloadToFile(
							System.IntPtr.Zero,              // null for IUnknown caller
							url,                             // URL to open
							string.Concat(attachmentFilePath, fileName),            // Filename to save
							0,                               // Reserved, specify 0
							this);                           // IBindStatusCallback interface

						if (FileManager.Exists(string.Concat(attachmentFilePath, fileName)))
						{
							// The anchor gets a fresh unique name and an href of the node's Text
							// plus the file name, e.g. Notes/report.pdf, and the same name and URI
							// are stored as a file Attachment on the node.
							string newName = string.Concat("CalterixNetNotes-", Guid.NewGuid().ToString());

							_attachmentLink.put_name(newName);
							_attachmentLink.put_href(
								string.Format("{0}/{1}",
								_articleNode.Text,
								fileName));

							Attachment attachment = new Attachment();
							attachment.AttachmentType = AttachmentType.File;
							attachment.Name = newName;
							attachment.Uri = string.Format("{0}/{1}",
								_articleNode.Text,
								fileName);

							_articleNode.Attachments.Add (attachment);

							result = true;
						}
						else
						{
							result = false;
						}
					}
					catch
					{
						// If anything above throws, the folder is checked for tempFileName rather
						// than the deduplicated name, and a file found there is linked the same
						// way.
						if (FileManager.Exists(
										string.Concat(
											_articleNode.AttachmentPath,
											DirectoryManager.DirectorySeparatorChar,
											tempFileName)))
						{
							string newName = string.Concat("CalterixNetNotes-", Guid.NewGuid().ToString());

							_attachmentLink.put_name(newName);
							_attachmentLink.put_href(
								string.Format("{0}/{1}",
								_articleNode.Text,
								tempFileName));

							Attachment attachment = new Attachment();
							attachment.AttachmentType = AttachmentType.File;
							attachment.Name = newName;
							attachment.Uri = string.Format("{0}/{1}",
								_articleNode.Text,
								tempFileName);

							_articleNode.Attachments.Add (attachment);

							result = true;
						}
						else
						{
							result = false;
						}
					}
				}
				else
					result = false;
			}
			catch (Exception)
			{ 
			}
			finally
			{
				// The end is shown on the dialog's own thread, not the download's.
				this.BeginInvoke((MethodInvoker)delegate
				{
					string questionMessage = string.Empty;
					string questionCaption = string.Empty;
					if (result == true)
					{
						questionMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.AttachmentDownloadSucceed");
						questionCaption= NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");

						MessageBox.Show(
							this,
							questionMessage,
							questionCaption,
							MessageBoxButtons.OK,
							MessageBoxIcon.Information);
					}
					else
					{
						// On failure, an attachment folder holding no files is deleted along with
						// its contents flag set to true.
						if (DirectoryManager.GetFiles(
									string.Concat(
										_articleNode.AttachmentPath,
										DirectoryManager.DirectorySeparatorChar),
									false).Length == 0)
						{
							DirectoryManager.Delete(
								string.Concat(
									_articleNode.AttachmentPath,
									DirectoryManager.DirectorySeparatorChar),
								true);
						}

						questionMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.AttachmentDownloadFailed");
						questionCaption= NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

						MessageBox.Show(
							this,
							questionMessage,
							questionCaption,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}

					// Cleared before Close, because Close runs OnClosing and AbortDownloadThread,
					// which would otherwise abort the download thread again.
					_inProgress = false;

					// OK is re-enabled before Close, in case the form stays open.
					this._okButton.Enabled = true;
					this.Close();
				});
			}
		}

		/// <summary>
		/// True only for a non-empty name other than . and .. with no character from
		/// GetInvalidFileNameChars; path separators are among those, so a name with a directory
		/// part is rejected.
		/// </summary>
		private static bool IsPlainFileName(string name)
		{
			return name != null && name.Length > 0 && name != "." && name != ".." &&
				name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
		}

		/// <summary>
		/// Tries the given name once: if filePath plus fileName exists, a new GUID is prefixed,
		/// e.g. report.pdf becomes a GUID followed by -report.pdf, and that result is not checked
		/// again.
		/// </summary>
		private string DetermineUnusedName(
			string filePath,
			string fileName)
		{
			string result = fileName;
			
			if (FileManager.Exists(filePath + result))
			{
				result = string.Format(
					"{0}-{1}",
					Guid.NewGuid().ToString(),
					fileName);
			}

			return result;
		}

		private void AbortDownloadThread()
		{
			// First we need to check if the thread is already cancelled
			if (_inProgress &&
				_downloadThread != null)
			{
				// Abort raises ThreadAbortException in the worker, whose finally block still posts
				// the result message and Close; Join waits at most ThreadTimeout2 for the thread
				// to end.
				_downloadThread.Abort();
				_downloadThread.Join(NetNotesConstants.ThreadTimeout2);
				// The worker has posted its end (its message, then Close), which runs here.
				Application.DoEvents();

				// Cleared so a later call, such as the one from OnClosing, finds no thread to
				// abort.
				_downloadThread = null;
			}
		}

		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			// Close runs OnClosing, which calls AbortDownloadThread again, but by then the thread
			// field is null or _inProgress is false.
			this.AbortDownloadThread();
			this.Close();
		}

		#endregion Event Handling
		
		#region Culture

		/// <summary>
		/// Replaces the designer's English texts and the empty icon with values from the resource
		/// manager; it is called right after InitializeComponent, once the controls exist.
		/// </summary>
		private void ApplyCulture()
		{
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.DownloadAttachment");

			this._questionLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.DownloadConfirmQuestion");

			this._downloadIconPictureBox.Image = (Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.DownloadIcon");

			this._okButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.OK");
			this._cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
		}

		#endregion Culture

		#region Sizing

		/// <summary>
		/// Overrides the designer's 110 by 28 button size with the configured height and width.
		/// </summary>
		private void ChangeSize()
		{
			_okButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_okButton.Width = NetNotesConfigurationSettings.ButtonWidth1;

			_cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
		}	
	
		#endregion Sizing
				
		#region IBindStatusCallback Members
		
		/// <summary>
		/// Of these binding callbacks, only OnProgress, GetPriority and GetBindInfo do any work;
		/// the rest are empty.
		/// </summary>
		public void OnStartBinding(uint dwReserved, IBinding pib)
		{ }

		public void GetPriority(out int pnPriority)
		{
			// Zero is reported as the binding priority.
			pnPriority = 0;
		}

		public void OnLowResource(uint reserved)
		{ }

		public void OnProgress(
			uint ulProgress,
			uint ulProgressMax,
			BINDSTATUS ulStatusCode,
			string szStatusText)
		{
			// The download reports from its worker; the bar is set on the dialog's own thread.
			this.BeginInvoke((MethodInvoker)delegate
			{
				// Maximum starts at 100 and is set once, from the first report with a known total.
				// With no total, or past it, the bar stays full.
				if (ulProgressMax != 0 &&
					_theProgressBar.Maximum == 100)
				{
					_theProgressBar.Maximum = Convert.ToInt32(ulProgressMax);
				}

				// Example: after a first report of 0 of 2048, Maximum is 2048 and a report of 1024
				// fills half the bar.
				_theProgressBar.Value = Math.Min(Convert.ToInt32(ulProgress), _theProgressBar.Maximum);
			});
		}

		public void OnStopBinding(uint hresult, string szError)
		{ }

		public void GetBindInfo(out BINDF grfBINDF, ref BINDINFO pbindinfo)
		{
			// Only the cache-download flag is returned, and pbindinfo is left as passed in.
			grfBINDF = Calterix.NetNotes.Components.BINDF.BINDF_DOWNLOADTOCACHE;
		}

		public void OnDataAvailable(
			uint grfBSCF,
			uint dwSize,
			ref FORMATETC pformatetc,
			ref STGMEDIUM pstgmed)
		{ }

		public void OnObjectAvailable(ref Guid riid, object punk)
		{ }

		#endregion

	}
}
