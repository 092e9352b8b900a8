/*
 * Applies an update to the application in its own install folder and then offers to restart it.
 * The form starts a background thread that copies every file from the update folder over the
 * matching file, first backing up each one it replaces into a TempDir folder. If any copy fails,
 * it restores those backups. The form's label and button are updated through helpers that hand the
 * work to the UI thread. The Start or Close button is enabled only once that thread finishes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Web;
using System.Resources;

namespace Calterix.AutoUpdater
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Threading.Thread _upgradeThread;
		private System.Windows.Forms.Label _messageLabel;
		private System.Windows.Forms.Button _startButton;

		private System.ComponentModel.Container components = null;
		private bool _upgraded;
		private bool _undone;
		private string _applicationPath;
		private string _updatePath;

		public MainForm()
		{
			InitializeComponent();

			string[] args = System.Environment.GetCommandLineArgs();
			// Takes the application path from the first command-line argument and the update
			// folder from the second, both URL-decoded; with fewer than two arguments, indexing
			// throws.
			_applicationPath = HttpUtility.UrlDecode( args[ 1 ] );
			_updatePath = HttpUtility.UrlDecode( args[ 2 ] );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this._messageLabel = new System.Windows.Forms.Label();
			this._startButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _messageLabel
			// 
			this._messageLabel.Location = new System.Drawing.Point(14, 14);
			this._messageLabel.Name = "_messageLabel";
			this._messageLabel.Size = new System.Drawing.Size(490, 80);
			this._messageLabel.TabIndex = 0;
			this._messageLabel.Text = "label1";
			// 
			// _startButton
			// 
			this._startButton.Location = new System.Drawing.Point(394, 115);
			this._startButton.Name = "_startButton";
			this._startButton.Size = new System.Drawing.Size(110, 28);
			this._startButton.TabIndex = 1;
			this._startButton.Text = "Start";
			this._startButton.Click += new System.EventHandler(this._startButton_Click);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(524, 158);
			this.ControlBox = false;
			this.Controls.Add(this._startButton);
			this.Controls.Add(this._messageLabel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AutoUpater";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// The button stays disabled until Upgrade finishes, so the click handler always reads
			// the final value of _upgraded.
			_startButton.Enabled = false;

			_upgradeThread = new System.Threading.Thread( new System.Threading.ThreadStart( Upgrade ) );
			_upgradeThread.Start();
		}

		private delegate void SetTextHandler( Control control, string text );
		private delegate void SetCursorHandler( Cursor cursor );
		private delegate void SetEnabledHandler( Control control, bool enabled );

		/// <summary>
		/// Called from the worker thread, so it re-invokes itself on the UI thread when needed.
		/// SetCursor and SetEnabled below work the same way.
		/// </summary>
		private void SetText( Control control, string text )
		{
			if( InvokeRequired )
				Invoke( new SetTextHandler( SetText ), new object[] { control, text } );
			else
				control.Text = text;
		}

		private void SetCursor( Cursor cursor )
		{
			if( InvokeRequired )
				Invoke( new SetCursorHandler( SetCursor ), new object[] { cursor } );
			else
				this.Cursor = cursor;
		}

		private void SetEnabled( Control control, bool enabled )
		{
			if( InvokeRequired )
				Invoke( new SetEnabledHandler( SetEnabled ), new object[] { control, enabled } );
			else
				control.Enabled = enabled;
		}

		private void Upgrade()
		{
			// Starts as success; any failed copy clears it, and the click handler later reads it.
			_upgraded = true;
			string baseDir = AppDomain.CurrentDomain.BaseDirectory.ToString();
			string tempDir = baseDir + "TempDir" + System.IO.Path.DirectorySeparatorChar;

			SetText( _messageLabel, "Checking settings..." );
			SetCursor( Cursors.WaitCursor );
			System.Threading.Thread.Sleep( 3000 );
			SetCursor( Cursors.Default );

			SetText( _messageLabel, "Copying files..." );
			System.Threading.Thread.Sleep( 1000 );

			// 複製應用程式檔案 (覆蓋舊檔案)。
			string[] files = GetFiles( _updatePath, true );
			foreach( string file in files )
			{
				try
				{
					SetText( _messageLabel, "Copy file: " + file );

					// 取得目的檔案。
					string source = file.Replace( _updatePath, baseDir );

					// 判斷目的檔案存在則備份至暫存資料夾中。
					if( File.Exists( source ) )
					{
						string target = source.Replace( baseDir, tempDir );
						string folder = System.IO.Path.GetDirectoryName( target );
						if( !Directory.Exists( folder ) )
							Directory.CreateDirectory( folder );

						File.Copy( source, target, true );
					}

					// 檢查目的路徑，若不存在則建立該路徑。
					string sourceFolder = System.IO.Path.GetDirectoryName( source );
					if( !Directory.Exists( sourceFolder ) )
						Directory.CreateDirectory( sourceFolder );

					// 複製檔案。
					File.Copy( file, source, true );
				}
				catch
				{
					// The first failure stops the loop, so later files are neither backed up nor
					// copied.
					_upgraded = false;
					break;
				}
			}

			// 刪除 UpdateDir 資料夾。
			if( Directory.Exists( _updatePath ) )
				Directory.Delete( _updatePath, true );

			if( _upgraded )
			{
				// 刪除 TempDir 資料夾。
				if( Directory.Exists( tempDir ) )
					Directory.Delete( tempDir, true );

				SetText( _messageLabel, "The upgrade have been done successfully." );
			}
			else
			{
				SetText( _messageLabel, "Failed to upgrade the application, the upgrade will be undone." );
				_undone = true;

				// 還原至舊的應用程式檔案。
				files = GetFiles( tempDir, true );
				// Puts each backup back at its install path by reversing the TempDir mapping,
				// stopping at the first failure.
				foreach( string file in files )
				{
					try
					{
						SetText( _messageLabel, "Undo the upgrade: " + file );

						// 取得目的檔案。
						string source = file.Replace( tempDir, baseDir );

						// 檢查目的路徑，若不存在則建立該路徑。
						string folder = System.IO.Path.GetDirectoryName( source );
						if( !Directory.Exists( folder ) )
							Directory.CreateDirectory( folder );

						File.Copy( file, source, true );
					}
					catch
					{
						_undone = false;
						break;
					}
				}

				if( Directory.Exists( tempDir ) )
					Directory.Delete( tempDir, true );

				if( _undone )
				{
					SetText( _messageLabel, "Undo the upgrade has been done." );
				}
				else
				{
					SetText( _messageLabel, "Failed to undo the upgrade, please download and install the application again." );
				}

				// Only the failure path renames the button. On success it keeps the text Start.
				SetText( _startButton, "Close" );
			}

			SetEnabled( _startButton, true );
		}

		/// <summary>
		/// Collects a folder's own files first, then descends into each subfolder in turn; a path
		/// that does not exist gives an empty array.
		/// </summary>
		public static string[] GetFiles( string path, bool recursive )
		{
			ArrayList files = new ArrayList();

			if( Directory.Exists( path ) )
			{
				// 取得檔案。
				foreach( string file in Directory.GetFiles( path ) )
					files.Add( file );

				// 取得資料夾內檔案。
				if( recursive )
				{
					foreach( string folder in Directory.GetDirectories( path ) )
					{
						string[] folderFiles = GetFiles( folder, true );
						for( int i = 0; i < folderFiles.Length; i++ )
							files.Add( folderFiles[ i ] );
					}
				}
			}

			string[] returnFiles = new string[ files.Count ];
			int index = 0;
			foreach( string file in files )
				returnFiles[ index++ ] = file;

			return returnFiles;
		}

		private void _startButton_Click(object sender, System.EventArgs e)
		{
			// On success the form closes and then starts the application from the path given on
			// the command line; otherwise it only closes.
			if( _upgraded )
			{
				this.Close();

				System.Diagnostics.Process.Start( _applicationPath );
			}
			else
			{
				this.Close();
			}
		}
	}
}
