using System;
using System.Windows.Forms;
using System.Threading;

using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
	#region MainForm class
    public partial class MainForm : Form
    {
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
            // set us to handle unhandled exceptions
            Application.ThreadException += new ThreadExceptionEventHandler(ReportError);
            // The handler must be attached before Application.Run so it is in place once the
            // message loop starts; it only catches exceptions raised on the UI thread, not on
            // worker threads.
            Application.Run(new MainForm());
		}

        #region ReportError method
        /// <summary>
        /// An exception was thrown that could not be caught. Open a form to tell
        /// the user what went wrong.
        /// </summary>
        /// <param name="sender">The object that generated the event.</param>
        /// <param name="e">Event arguments.</param>
        private static void ReportError(object sender, ThreadExceptionEventArgs e)
        {
            // log the exception so admin knows whats happening
            NetNotesConfigurationSettings.LogManager.Publish(e.Exception);

            // build and show the form
            using (ReportErrorDialog d = new ReportErrorDialog(e.Exception))
            {
                // The exception is logged before the dialog opens, so it is recorded even if the
                // dialog itself fails.
                d.ShowDialog();
            }
        }
        #endregion
    }
	#endregion
}
