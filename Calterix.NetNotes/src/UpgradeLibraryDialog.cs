using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Web;
using Calterix.NetNotes.Configuration;
using Calterix.NetNotes.Components;
using Calterix.Framework.Resources;
using Calterix.Framework.Common;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.Framework.Drawing;

// The PageImporter builds this dialog too, in its own namespace, so that its own MainForm owns it.
#if PAGE_IMPORTER
namespace Calterix.NetNotes.PageImporter
#else
namespace Calterix.NetNotes
#endif
{
	/// <summary>
	/// Upgrade a library to the current library version.
	/// </summary>
	public class UpgradeLibraryDialog : Form
    {
        #region Members

        private Button _closeButton;
        private ProgressBar _theProgressBar;
        private Label _messageLabel;
        private Container components = null;

        private NavigatorTreeNode _libNode = null;
        private int _currentProgressValue = 0;
        private Thread _upgradeThread = null;
        private bool _inProgress = false;
        private string _caller;
        #endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the UpgradeLibraryDialog class.
		/// </summary>
		public UpgradeLibraryDialog(NavigatorTreeNode libNode, string caller)
		{
			InitializeComponent();
            ApplyCulture();
            ChangeSize();

            _libNode = libNode;
            // The caller string picks the upgrade path in UpgradeLibrary.
            _caller = caller;
		}

        private void ChangeSize()
        {
            _closeButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            _closeButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
        }

        private void ApplyCulture()
        {
            this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.UpgradeLibraryDialog");
            _closeButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Close");
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null ) 
				components.Dispose();
			
			base.Dispose( disposing );
		}
		#endregion
        #region XPOnly

        private void ChangeToXPStyleForButtonBase()
        {
            // System buttons are used only when the OS major version is above 4, the minor version
            // is above 0, the option equals 1 and a manifest file sits beside the executable.
            if (System.Environment.OSVersion.Version.Major > 4 && System.Environment.OSVersion.Version.Minor > 0 && NetNotesOptionSettings.WindowsVisualStyle == 1 && FileManager.Exists(Application.ExecutablePath + ".manifest"))
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    if (Controls[i] is ButtonBase)
                    {
                        (Controls[i] as ButtonBase).FlatStyle = FlatStyle.System;
                    }
                    RecursivelyFormatForWinXP((Control)Controls[i]);
                }
            }

        }

        private void RecursivelyFormatForWinXP(Control control)
        {
            for (int i = 0; i < control.Controls.Count; i++)
            {
                if (control.Controls[i] is ButtonBase)
                {
                    (control.Controls[i] as ButtonBase).FlatStyle = FlatStyle.System;
                }
                // Recursivly look for controls.
                if (control.Controls.Count > 0)
                {
                    RecursivelyFormatForWinXP((Control)control.Controls[i]);
                }
            }
        }
        #endregion

        #region Events Handlers
        #region Window

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Use system-drawn buttons when running with a manifest and the visual
            // styles option is on.
            ChangeToXPStyleForButtonBase();

            // Close stays disabled until the worker thread re-enables it in its finally block.
            _closeButton.Enabled = false;
            _upgradeThread = new Thread(new ThreadStart(UpgradeLibrary));            
            _upgradeThread.Start();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (_inProgress)
            {
                e.Cancel = true;
            }
        }
        #endregion
        #endregion

        private void InitializeComponent()
        {
            this._messageLabel = new System.Windows.Forms.Label();
            this._closeButton = new System.Windows.Forms.Button();
            this._theProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // _messageLabel
            // 
            this._messageLabel.Location = new System.Drawing.Point(16, 24);
            this._messageLabel.Name = "_messageLabel";
            this._messageLabel.Size = new System.Drawing.Size(452, 32);
            this._messageLabel.TabIndex = 4;
            // 
            // _closeButton
            // 
            this._closeButton.CausesValidation = false;
            this._closeButton.Location = new System.Drawing.Point(358, 129);
            this._closeButton.Name = "_closeButton";
            this._closeButton.Size = new System.Drawing.Size(110, 28);
            this._closeButton.TabIndex = 7;
            this._closeButton.Text = "Close";
            this._closeButton.Click += new System.EventHandler(this._closeButton_Click);
            // 
            // _theProgressBar
            // 
            this._theProgressBar.Location = new System.Drawing.Point(16, 72);
            this._theProgressBar.Name = "_theProgressBar";
            this._theProgressBar.Size = new System.Drawing.Size(452, 18);
            this._theProgressBar.TabIndex = 9;
            // 
            // UpgradeLibraryDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
            this.ClientSize = new System.Drawing.Size(486, 170);
            this.Controls.Add(this._theProgressBar);
            this.Controls.Add(this._closeButton);
            this.Controls.Add(this._messageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "UpgradeLibraryDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upgrde Library";
            this.ResumeLayout(false);

        }
        #region Events Handlers
        #region Buttons

        private void _closeButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion
        #endregion
        
        /// <summary>
        /// Upgrade the library.
        /// </summary>
        private void UpgradeLibrary()
        {
            // The flag is set before any work so OnClosing refuses to close the dialog for the
            // whole upgrade, including the title bar's close box.
            _inProgress = true;

            bool successful = true;

            try
            {
                Invoke(new MethodInvoker(delegate
                {
                    _messageLabel.Text = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.UpgradeLibrary"), _libNode.Text);
                    Cursor = Cursors.WaitCursor;
                    // Only article nodes advance the bar (see UpdateTheProgressBar), so the maximum is the
                    // article count; folders change only the message.
                    _theProgressBar.Maximum = _libNode.CountArticleNode(true);
                }));
                // Recursive to upgrade a library.
                switch (_caller)
                {
                    case "NetNotes":
                        _libNode.Upgrade(_libNode.LibraryVersion, NetNotesConfigurationSettings.CurrentLibraryVersion, new EventHandler(UpdateTheProgressBar));
                        // Must resync the favoites to match the new article guids.
                        MainForm mainForm = this.Owner as MainForm;
                        Invoke(new MethodInvoker(delegate
                        {
                            mainForm.UpgradeFavorite(_libNode.Path);
                        }));
                        break;
                    case "Importer":
                        MainForm importer = this.Owner as MainForm;
                        // The library version is read before Upgrade runs, so favourites are
                        // loaded with the version the library had before the upgrade.
                        string version = _libNode.LibraryVersion;
                        NavigatorTreeNode note = null;
                        Invoke(new MethodInvoker(delegate
                        {
                            note = importer.LoadFavorites(version, _libNode.Path);
                        }));
                        // Favourites are loaded before the upgrade and re-linked after it, because
                        // the upgrade gives articles new guids.
                        _libNode.Upgrade(version, NetNotesConfigurationSettings.CurrentLibraryVersion, new EventHandler(UpdateTheProgressBar));      
                        // Must resync the favoites to match the new article guids.
                        Invoke(new MethodInvoker(delegate
                        {
                            importer.UpgradeFavorite(note);
                        }));
                       break;
                }

            }
            catch (Exception exp)
            {
                // A failure leaves the failure text on the label; the success text in finally is
                // written only when this flag is still true.
                successful = false;
                NetNotesConfigurationSettings.LogManager.Publish(exp);
                Invoke(new MethodInvoker(delegate
                {
                    _messageLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Message.UpgradeLibraryFailed");
                }));
            }
            finally
            {
                // Cleared in finally so the dialog can always be closed once the worker ends,
                // whether or not the upgrade failed.
                _inProgress = false;		
                Invoke(new MethodInvoker(delegate
                {
                    Cursor = Cursors.Default;
                    if (successful)
                    {
                        _messageLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Message.UpgradeLibrarySucceeded");
                    }		
                    _closeButton.Enabled = true;
                }));
            }
        }

        /// <summary>
        /// Update the progress bar for an upgraded article or folder.
        /// </summary>
        private void UpdateTheProgressBar(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(UpdateTheProgressBar), new object[] { sender, e });
                return;
            }
            NavigatorTreeNode node = (sender as NavigatorTreeNode);
            if (node.IsArticle)
            {
                _messageLabel.Text = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.UpgradeArticle"), node.Text);
                // One step per article; with 5 articles the bar moves through 1..5 and ends at its
                // maximum of 5.
                _currentProgressValue++;
                _theProgressBar.Value = _currentProgressValue;
            }
            else
            {
                _messageLabel.Text = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.UpgradeFolder"), node.Text);
            }
        }
	}
}
