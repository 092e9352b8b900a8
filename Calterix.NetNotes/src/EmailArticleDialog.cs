/*
 * Asks the user whether to email an article's content or a link to it, then passes that choice to
 * the owning main form. The constructor builds the controls, replaces the designer's text with
 * localized resource strings, sizes the buttons from configuration, and enables the link option
 * only for article nodes with a non-empty Uri. On load, buttons may be switched to the system flat
 * style. Continue hides the form, calls the owner's EmailToFriends with true for the article
 * itself or false for the link, and then closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calterix.Framework.IO;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes {
    /// <summary>
    /// Asks whether to email the article itself or a link to it.
    /// </summary>
    public class EmailArticleDialog : Form {
        private Button _continueButton;
        private Button _cancelButton;
        private Label _whichEmailWayLabel;
        private RadioButton _articleItselfRadioButton;
        private RadioButton _articleLinkRadioButton;
        private System.ComponentModel.Container components = null;

        public EmailArticleDialog(NavigatorTreeNode node) {
            this.InitializeComponent();
            // ApplyCulture must run after InitializeComponent, because it overwrites the
            // hard-coded English text the designer assigns; reversing the order would leave that
            // text in place.
            this.ApplyCulture();
            this.ChangeSize();

            // The link option needs both an article node and a non-empty Uri. The article-itself
            // option is checked by default, so a usable choice exists even when the link option is
            // disabled.
            if(node.IsArticle && (node.Uri != null && node.Uri.Length > 0)) {
                _articleLinkRadioButton.Enabled = true;
            } else {
                _articleLinkRadioButton.Enabled = false;
            }
        }

        private void ChangeSize() {
            _continueButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            _continueButton.Width = NetNotesConfigurationSettings.ButtonWidth1;

            _cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            _cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
        }

        private void ApplyCulture() {
            this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.EmailArticleDialog");
            _whichEmailWayLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.WhichEmailWayQuestion");
            _articleItselfRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.ArticleItself");
            _articleLinkRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.ArticleLink");
            _continueButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Continue");
            _cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            this.ChangeToXPStyleForButtonBase();
        }

        private void ChangeToXPStyleForButtonBase() {
            // The major version must be above 4 and the minor version above 0, so 5.1 passes while
            // 5.0 and 6.0 do not. The option setting must also equal 1, and a manifest file must
            // sit next to the executable.
            if(Environment.OSVersion.Version.Major > 4) {
                if(Environment.OSVersion.Version.Minor > 0) {
                    if(NetNotesOptionSettings.WindowsVisualStyle == 1) {
                        if(FileManager.Exists(Application.ExecutablePath + ".manifest")) {
                            for(int i = 0; i < this.Controls.Count; i++) {
                                if(this.Controls[i] is ButtonBase) {
                                    ((ButtonBase)this.Controls[i]).FlatStyle = FlatStyle.System;
                                }

                                // Direct ButtonBase children are restyled here; the recursive call
                                // then handles the controls nested inside each child.
                                this.RecursivelyFormatForWinXP(this.Controls[i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks depth-first through the control's descendants, giving every nested ButtonBase the
        /// System flat style.
        /// </summary>
        private void RecursivelyFormatForWinXP(Control control) {
            for(int i = 0; i < control.Controls.Count; i++) {
                if(control.Controls[i] is ButtonBase) {
                    ((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
                }

                if(control.Controls.Count > 0) {
                    this.RecursivelyFormatForWinXP(control.Controls[i]);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            _whichEmailWayLabel = new System.Windows.Forms.Label();
            _articleItselfRadioButton = new System.Windows.Forms.RadioButton();
            _articleLinkRadioButton = new System.Windows.Forms.RadioButton();
            _continueButton = new System.Windows.Forms.Button();
            _cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _whichEmailWayLabel
            // 
            _whichEmailWayLabel.Location = new System.Drawing.Point(16, 11);
            _whichEmailWayLabel.Name = "_whichEmailWayLabel";
            _whichEmailWayLabel.Size = new System.Drawing.Size(371, 24);
            _whichEmailWayLabel.TabIndex = 0;
            _whichEmailWayLabel.Text = "What do you want to email to your friends?";
            // 
            // _articleItselfRadioButton
            // 
            _articleItselfRadioButton.Checked = true;
            _articleItselfRadioButton.Location = new System.Drawing.Point(32, 36);
            _articleItselfRadioButton.Name = "_articleItselfRadioButton";
            _articleItselfRadioButton.Size = new System.Drawing.Size(168, 21);
            _articleItselfRadioButton.TabIndex = 1;
            _articleItselfRadioButton.TabStop = true;
            _articleItselfRadioButton.Text = "Article itself";
            // 
            // _articleLinkRadioButton
            // 
            _articleLinkRadioButton.Location = new System.Drawing.Point(216, 36);
            _articleLinkRadioButton.Name = "_articleLinkRadioButton";
            _articleLinkRadioButton.Size = new System.Drawing.Size(152, 21);
            _articleLinkRadioButton.TabIndex = 2;
            _articleLinkRadioButton.Text = "Article link";
            // 
            // _continueButton
            // 
            _continueButton.Location = new System.Drawing.Point(138, 75);
            _continueButton.Name = "_continueButton";
            _continueButton.Size = new System.Drawing.Size(110, 28);
            _continueButton.TabIndex = 3;
            _continueButton.Text = "Continue";
            _continueButton.Click += new System.EventHandler(_continueButton_Click);
            // 
            // _cancelButton
            // 
            _cancelButton.Location = new System.Drawing.Point(258, 75);
            _cancelButton.Name = "_cancelButton";
            _cancelButton.Size = new System.Drawing.Size(110, 28);
            _cancelButton.TabIndex = 4;
            _cancelButton.Text = "Cancel";
            _cancelButton.Click += new System.EventHandler(_cancelButton_Click);
            // 
            // EmailArticleDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
            this.ClientSize = new System.Drawing.Size(388, 116);
            this.Controls.Add(_cancelButton);
            this.Controls.Add(_continueButton);
            this.Controls.Add(_articleLinkRadioButton);
            this.Controls.Add(_articleItselfRadioButton);
            this.Controls.Add(_whichEmailWayLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EmailArticleDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email Article";
            this.ResumeLayout(false);
        }

        private void _cancelButton_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void _continueButton_Click(object sender, EventArgs e) {
            // Hiding the form first keeps it off screen while the owner carries out the email
            // step.
            this.Visible = false;

            // The owner must be a MainForm. If the cast or EmailToFriends throws, the catch still
            // closes the dialog and the exception is discarded.
            try {
                if(_articleItselfRadioButton.Checked) {
                    ((MainForm)this.Owner).EmailToFriends(true);
                } else {
                    ((MainForm)this.Owner).EmailToFriends(false);
                }

                this.Close();
            } catch {
                this.Close();
            }
        }
    }
}
