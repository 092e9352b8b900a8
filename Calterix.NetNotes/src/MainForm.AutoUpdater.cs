/*
 * Decides whether an upgrade is needed once the auto-updater has validated the server manifest, by
 * comparing the running product version with the version the server offers. When the running
 * version is equal or newer, it tells the user no upgrade is needed. The delegate shares the
 * handler's signature.
 */
using System;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using Calterix.Framework.AutoUpdate;
using Calterix.Framework.Common;
using Calterix.Framework.Drawing;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;
using Microsoft.Win32;

namespace Calterix.NetNotes {
    public partial class MainForm : Form {
        private delegate void MarshalEventDelegate(object sender, UpdaterActionEventArgs e);

        private void _autoUpdater_ManifestValidated(object sender, UpdaterActionEventArgs e) {
            // Version parses each dotted part as a number, so comparison is numeric, not textual:
            // 1.10.0 counts as newer than 1.2.0. A malformed version string throws FormatException
            // here.
            Version launchedVersion = new Version(Application.ProductVersion);
            Version availableVersion = new Version(e.ServerInformation.AvailableVersion);
            
            // Check if it's really needed.
            if (launchedVersion >= availableVersion) {
                // No need to upgrade.
                string title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");
                // Format arguments are, in order, the running version, the server's raw version
                // string and a line break, for the resource text's placeholders.
                string message = String.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoNeedUpgrade"), launchedVersion, e.ServerInformation.AvailableVersion, Environment.NewLine);
                // Passing the form as owner keeps the box modal to this window.
                MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
