/*
 * Main window logic for a desktop developer toolkit that hosts three tools in one form: a resource
 * manager, a regular expression checker and a thumbnail maker. Named commands are registered with
 * the shared command manager and bound to the menu items and toolbar buttons that fire them.
 * Switching tools records the chosen tool and calls SaveAllChanges, which lets the user save or
 * discard pending edits. It then swaps in that tool's menu, toolbar, title, status text and panel.
 * The Tools and Help commands open dialogs, a help file, a web page or a mail message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Xml;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Security.Principal;

using Calterix.Framework.AutoUpdate;
using Calterix.Framework.Common;
using Calterix.Framework.IO;
using Calterix.Framework.Log;
using Calterix.Framework.Mail;
using Calterix.Framework.Resources;
using Calterix.Framework.WinForms;

using Calterix.DevAssistant.Components;
using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant
{
	public partial class MainForm : Form
	{
		#region Entry point of the program
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Application.Run shows the form and runs the message loop until it closes; the
			// STAThread attribute above puts the UI thread in the single-threaded apartment that
			// Windows Forms dialogs and controls expect.
			Application.Run(new MainForm());
		}
		#endregion

		#region Internal Logics
		private void PopulateApplicationToolBarImgeList()
		{
			// Retrieve image list of icons used in resource manager
			_applicationToolBarImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.ResourceManager"));
			// The order of the Add calls sets the image indices: 0 is the resource manager icon, 1
			// the regular expression checker and 2 the thumbnail manager.
			_applicationToolBarImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.RegExpChecker"));
			_applicationToolBarImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.ThumbnailManager"));
		}

		private void CreateCommands()
		{
			// Registers the shared application, Tools and Help commands first, then each tool's
			// own command group.
			CreateApplicationCommands();
			CreateResourceCommands();
			CreateThumbnailCommands();
			CreateRegexCommands();
		}

		private void CreateApplicationCommands()
		{
			// Each command gets a unique name, an execution handler and an optional status handler
			// that the command manager uses to refresh the command's checked or enabled state.
			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("ResourceManager", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteResourceManagerCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateResourceManagerCommand)));
			// The indexer lookup by name only works because the command was added on the line
			// before, so each Add must come before its Invokers.Add.
			DevAssistantConfigurationSettings.CommandManager.Commands["ResourceManager"].Invokers.Add(_resourceManagerToolBarButton);

			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("RegExpChecker", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteRegExpCheckerCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateRegExpCheckerCommand)));
			DevAssistantConfigurationSettings.CommandManager.Commands["RegExpChecker"].Invokers.Add(_RegExpCheckerToolBarButton);

			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("ThumbnailManager", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteThumbnailManagerCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateThumbnailManagerCommand)));
			DevAssistantConfigurationSettings.CommandManager.Commands["ThumbnailManager"].Invokers.Add(_ThumbnailManagerToolBarButton);

			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("ExitApplication", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteExitApplicationCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateExitApplicationCommand)));
			// Each of the three tool menus and toolbars has its own exit item, so all six invokers
			// are bound to one command.
			DevAssistantConfigurationSettings.CommandManager.Commands["ExitApplication"].Invokers.Add(_exitResxMainMenuItem, _exitResxToolBarButton, _exitThumbnailMainMenuItem, _exitThumbToolBarButton, _exitRegexMainMenuItem, _exitRegexToolBarButton);

			// The Tools and Help commands pass null as the status handler, so no status callback
			// is registered for them.
			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("ToolsGUIDGenerator", new Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteToolsGUIDGeneratorCommand), null));
			DevAssistantConfigurationSettings.CommandManager.Commands["ToolsGUIDGenerator"].Invokers.Add(_guidGeneratorResxMainMenuItem, _guidGeneratorRegexMainMenuItem, _guidGeneratorThumbnailMainMenuItem);

			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("ToolsRSAKeyGenerator", new Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteToolsRSAKeyGeneratorCommand), null));
			DevAssistantConfigurationSettings.CommandManager.Commands["ToolsRSAKeyGenerator"].Invokers.Add(_rsaKeyGeneratorResxMainMenuItem, _rsaKeyGeneratorRegexMainMenuItem, _rsaKeyGeneratorThumbnailMainMenuItem);

			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("ToolsOptions", new Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteToolsOptionsCommand), null));
			DevAssistantConfigurationSettings.CommandManager.Commands["ToolsOptions"].Invokers.Add(_optionsRegexMainMenuItem, _optionsRegexToolBarButton, _optionsThumbnailMainMenuItem, _optionsThumbnailToolBarButton, _optionsResxMainMenuItem, _optionsResxToolBarButton);

			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("HelpContentsAndIndex", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteHelpContentsAndIndexCommand), null));
			DevAssistantConfigurationSettings.CommandManager.Commands["HelpContentsAndIndex"].Invokers.Add(_contentsAndIndexResxMainMenuItem, _contentsAndIndexThumbnailMainMenuItem, _contentsAndIndexRegexMainMenuItem);
			
			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("HelpOnlineSupport", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteHelpOnlineSupportCommand), null));
			DevAssistantConfigurationSettings.CommandManager.Commands["HelpOnlineSupport"].Invokers.Add(_onlineSupportResxMainMenuItem, _onlineSupportThumbnailMainMenuItem, _onlineSupportRegexMainMenuItem);

			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("HelpSendFeedback", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteHelpSendFeedbackCommand), null));
			DevAssistantConfigurationSettings.CommandManager.Commands["HelpSendFeedback"].Invokers.Add(_sendFeedbackResxMainMenuItem, _sendFeedbackThumbnailMainMenuItem, _sendFeedbackRegexMainMenuItem);

			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("HelpAbout", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteHelpAboutCommand), null));
			DevAssistantConfigurationSettings.CommandManager.Commands["HelpAbout"].Invokers.Add(_aboutResxMainMenuItem, _aboutThumbnailMainMenuItem, _aboutRegexMainMenuItem);
		}

		#region Application Commands
		private void ExecuteResourceManagerCommand(Framework.WinForms.Command cmd)
		{
			// The choice is recorded and pending edits are handled even when this tool is already
			// showing, because the visibility check only comes afterwards.
			DevAssistantOptionSettings.LastAccessedApplication = "Resource Manager";
			SaveAllChanges(false);

			// The whole switch only runs when the panel is hidden, so choosing the active tool
			// again does not rebuild its UI.
			if (!_resourceManagerPanel.Visible)
			{
				this.Menu = _resourceManagerMainMenu;

				_thumbnailToolBar.Visible		= false;
				_resourceManagerToolBar.Visible = true;
				_regexToolBar.Visible			= false;

				_stringResourceTextBox.Visible	= false;
				_imageResourcePictureBox.Visible = false;

				LoadResourceHistory();

				// Set status bar with information
				string statusText = string.Empty;
				if(_selectedResourceNode != null)
				{
					if(_selectedResourceNode.IsNeutralResource)
					{
						// A neutral resource shows its own name, for example "Strings: 12 items";
						// a culture-specific one is prefixed with its parent node's text, giving
						// "Strings.fr-FR: 12 items".
						statusText = string.Format("{0}: {1} items", _selectedResourceNode.Text, _selectedResourceNode.ItemsCount);
					}
					else
					{
						statusText = string.Format("{0}.{1}: {2} items", _selectedResourceNode.Parent.Text, _selectedResourceNode.Text, _selectedResourceNode.ItemsCount);
					}
				}
				else
				{
					statusText = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Ready");
				}
				// Control.Invoke runs the status handler synchronously on the form's UI thread,
				// with the selected node as the sender.
				this.Invoke(_statusChangedHandler, new object[] { _selectedResourceNode, new StatusChangedEventArgs(statusText) });
						
				// Re-calculate UI width and height in case form size has been changed in different application
				_resourceNavigatorTreeView.Width = _navigatorWidth;
				Version version = new Version(Application.ProductVersion);
				this.Text = string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.MainForm"), version.Major.ToString() + "." + version.Minor.ToString(), DevAssistantConfigurationSettings.ResourceManager.GetString("Label.ResourceManager"));

				// The panels are switched last, after menu, toolbar, history, status and title
				// have been prepared.
				_resourceManagerPanel.Visible = true;
				_regExpManagerPanel.Visible = false;
				_thumbnailManagerPanel.Visible = false;
			}
		}

		private void UpdateResourceManagerCommand(Framework.WinForms.Command cmd)
		{
			// The command is shown as checked exactly while its panel is visible; the other two
			// tool commands follow the same rule.
			cmd.Checked = _resourceManagerPanel.Visible;
		}

		private void ExecuteRegExpCheckerCommand(Framework.WinForms.Command cmd)
		{
			DevAssistantOptionSettings.LastAccessedApplication = "Regular Expression Checker";
			SaveAllChanges(false);

			if (!_regExpManagerPanel.Visible)
			{
				Version version							= new Version(Application.ProductVersion);
				// Unlike the resource manager, this title appends " Beta" to the version, for
				// example "2.1 Beta".
				this.Text								= string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.MainForm"), version.Major.ToString() + "." + version.Minor.ToString() + " Beta", DevAssistantConfigurationSettings.ResourceManager.GetString("Label.RegularExpressionChecker"));
				this.Menu								= _regExpCheckerMainMenu;

				_thumbnailToolBar.Visible				= false;
				_resourceManagerToolBar.Visible			= false;
				_regexToolBar.Visible					= true;

				string libPath							= DevAssistantConfigurationSettings.LastOpenedRegexLibrary;
				// If the last opened library file no longer exists, the default library from the
				// options is loaded instead and stored as the new last opened library.
				if(!FileManager.Exists(libPath))
				{
					libPath								= DevAssistantOptionSettings.DefaultRegexLibrary;
					DevAssistantConfigurationSettings.LastOpenedRegexLibrary = libPath;
				}
				LoadRegexLibrary(libPath);

				string statusText = string.Empty;
				if(_selectedRegexNode != null)
				{
					if(_selectedRegexNode.IsLibrary)
					{
						// For a library node, the status shows the tree view's Tag rather than the
						// node text.
						statusText = _regexNavigatorTreeView.Tag.ToString();
					}
					else
					{
						statusText = _selectedRegexNode.Text;
					}
				}
				else
				{
					statusText = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Ready");
				}
				this.Invoke(_statusChangedHandler, new object[] { _selectedRegexNode, new StatusChangedEventArgs(statusText) });

				// Re-calculate UI width and height in case form size has been changed in different application
				_regexNavigatorTreeView.Width = _navigatorWidth;
				_resourceManagerPanel.Visible = false;
				_regExpManagerPanel.Visible = true;
				_thumbnailManagerPanel.Visible = false;
			}
		}

		private void UpdateRegExpCheckerCommand(Framework.WinForms.Command cmd)
		{
			cmd.Checked = _regExpManagerPanel.Visible;
		}
		
		private void ExecuteThumbnailManagerCommand(Framework.WinForms.Command cmd)
		{
			DevAssistantOptionSettings.LastAccessedApplication = "Thumbnail Image Maker";
			SaveAllChanges(false);

			if (!_thumbnailManagerPanel.Visible)
			{
				this.Menu = _thumbnailManagerMainMenu;

				Version version = new Version(Application.ProductVersion);
				// Like the regular expression checker, the title carries the " Beta" suffix after
				// the version.
				this.Text						= string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.MainForm"), version.Major.ToString() + "." + version.Minor.ToString() + " Beta", DevAssistantConfigurationSettings.ResourceManager.GetString("Label.ThumbnailImageMaker"));
				_thumbnailToolBar.Visible		= true;
				_resourceManagerToolBar.Visible = false;
				_regexToolBar.Visible			= false;

				LoadThumbnailHistory();
				
				string statusText = string.Empty;
				if(_selectedThumbnailNode != null)
				{
					if(_selectedThumbnailNode.IsFolder)
					{
						// For a folder node, the status shows the folder's Tag and its number of
						// child nodes, for example "Photos(3 images)".
						statusText = string.Format("{0}({1} images)", _selectedThumbnailNode.Tag.ToString(), _selectedThumbnailNode.Nodes.Count);
					}
					else
					{
						// For an image node, the size comes from the image currently shown in the
						// picture box.
						statusText = string.Format("{0}({1}x{2})", _selectedThumbnailNode.Text, _thumbnailPictureBox.Image.Width, _thumbnailPictureBox.Image.Height);
					}
				}
				else
				{
					statusText = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Ready");
				}
				this.Invoke(_statusChangedHandler, new object[] { _selectedThumbnailNode, new StatusChangedEventArgs(statusText) });

				// Re-calculate UI width and height in case form size has been changed in different application
				_thumbnailNavigatorTreeView.Width = _navigatorWidth;
				_resourceManagerPanel.Visible = false;
				_regExpManagerPanel.Visible = false;
				_thumbnailManagerPanel.Visible = true;
			}
		}

		private void UpdateThumbnailManagerCommand(Framework.WinForms.Command cmd)
		{
			cmd.Checked = _thumbnailManagerPanel.Visible;
		}

		private void ExecuteExitApplicationCommand(Framework.WinForms.Command cmd)
		{
			this.Close();
		}

		private void UpdateExitApplicationCommand(Framework.WinForms.Command cmd)
		{
			// Exit is always enabled, whichever tool is active.
			cmd.Enabled = true;
		}
		#endregion
		#region Tools Commands
		public void ExecuteToolsGUIDGeneratorCommand(Framework.WinForms.Command cmd)
		{
			using(GUIDGeneratorDialog dialog = new GUIDGeneratorDialog())
			{
				// The using block disposes the modal dialog once it closes; the Tools and Help
				// dialogs below follow the same pattern.
				dialog.ShowDialog(this);
			}
		}

		public void ExecuteToolsRSAKeyGeneratorCommand(Framework.WinForms.Command cmd)
		{
			try
			{
				// One generator instance supplies both keys, so the private and public files saved
				// below belong to the same key pair.
				RSAKeyGenerator keyGenerator			= new RSAKeyGenerator();
				XmlDocument privateKey					= keyGenerator.PrivateKey; 
				XmlDocument publicKey					= keyGenerator.PublicKey;

				using(SaveFileDialog dialog = new SaveFileDialog())
				{
					dialog.Filter						= "XML files (*.xml)|*.xml|All files (*.*)|*.*";
					
					// The same save dialog is reused twice, and the user can cancel either save on
					// its own; cancelling the first does not skip the second prompt.
					dialog.FileName						= "PrivateKey.xml";
					dialog.Title						= DevAssistantConfigurationSettings.ResourceManager.GetString("Label.SavePrivateKey");
					if(dialog.ShowDialog() == DialogResult.OK)
					{
						privateKey.Save(dialog.FileName);
					}

					dialog.FileName						= "PublicKey.xml";
					dialog.Title						= DevAssistantConfigurationSettings.ResourceManager.GetString("Label.SavePublicKey");
					if(dialog.ShowDialog() == DialogResult.OK)
					{
						publicKey.Save(dialog.FileName);
					}
				}
				keyGenerator							= null;
			}
			catch(Exception ex)
			{
				// Any failure, including one while saving a file, ends up here and is shown with
				// the exception's stack trace inserted into the localized message after a blank
				// line.
				String message							= string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.FailedToGenerateRSAKey"), "\n\n", ex.StackTrace);
				String title							= DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error");
				System.Windows.Forms.MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void ExecuteToolsOptionsCommand(Framework.WinForms.Command cmd)
		{
			using(OptionsDialog dialog = new OptionsDialog("Language"))
			{
				dialog.ShowDialog(this);
			}
		}
		#endregion
		#region Help Commands
		public void ExecuteHelpContentsAndIndexCommand(Framework.WinForms.Command cmd)
		{
			String helpFileName							= DevAssistantConfigurationSettings.ResourceManager.GetString("HelpFileName");
			Help.ShowHelp(this, helpFileName, HelpNavigator.TableOfContents);
		}

		public void ExecuteHelpOnlineSupportCommand(Framework.WinForms.Command cmd)
		{
			String message								= String.Empty;
			String title								= String.Empty;
			try
			{
				// Process.Start with a web address asks the shell to open it with the default
				// handler.
				System.Diagnostics.Process.Start("http://www.calterix.example");
			}
			catch(System.ComponentModel.Win32Exception ex)
			{
				// The "no browser" message appears only for this one error code; a Win32Exception
				// with any other code is caught without a message or log entry.
				if (ex.ErrorCode == -2147467259)
				{
					message								= DevAssistantConfigurationSettings.ResourceManager.GetString("Message.NoBrowser");
					title								= DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error");
					System.Windows.Forms.MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch(System.Exception ex)
			{
				// Any other failure is logged through the shared log manager before the generic
				// error message is shown.
				DevAssistantConfigurationSettings.LogManager.Publish(ex);
				message									= DevAssistantConfigurationSettings.ResourceManager.GetString("Message.CannotVisitWebsite");
				title									= DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error");
				System.Windows.Forms.MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		public void ExecuteHelpSendFeedbackCommand(Framework.WinForms.Command cmd)
		{
			String productName						= DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.MainFormNoTail");
			// If the resource has no product name, a built-in name is used so the subject line is
			// never blank.
			if(productName == null || productName == string.Empty)
			{
				productName							= "Calterix Developer.NET";
			}
			Version version							= new Version(Application.ProductVersion);

			MapiEmailer emailer						= new MapiEmailer();
	
			// For version 2.1.x the subject reads "Feedback - <product name> 2.1".
			emailer.Subject						    = string.Format("Feedback - {0} {1}.{2}", productName, version.Major.ToString() , version.Minor.ToString());
			emailer.AddRecipient("support@calterix.example", null, false);
			try
			{
				// Only Send is guarded; a send failure is logged and its message is shown to the
				// user instead of being thrown.
				emailer.Send();
			}
			catch(Exception sendException)
			{
				DevAssistantConfigurationSettings.LogManager.Publish(sendException);
				MessageBox.Show(this, sendException.Message, DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void ExecuteHelpAboutCommand(Framework.WinForms.Command cmd)
		{
			using(AboutDialog dialog = new AboutDialog())
			{
				dialog.ShowDialog(this);
			}
		}
		#endregion
		#endregion

		#region Generic Methods
		/// <summary>
		/// Each tool's pending changes get their own Yes/No prompt, in a fixed order: resources,
		/// then the regex library, then thumbnails. A switch can therefore raise up to three
		/// prompts in a row.
		/// </summary>
		private void SaveAllChanges(bool isApplicationClosing)
		{
			String message							= string.Empty;
			String title							= string.Empty;
			DialogResult result						= DialogResult.None;

			if(_resourceModified || _stringResourceModified)
			{
				message								= DevAssistantConfigurationSettings.ResourceManager.GetString("Message.ResourceChanged");
				title								= DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");
				result								= MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if(result == DialogResult.Yes)
				{
					// Saving goes through the same handler as the save command; the null argument
					// stands in for the command object.
					ExecuteSaveResourceCommand(null);
				}
				else if(!isApplicationClosing)
				{
					// Declining while only switching tools discards the edits by clearing the
					// modified flags and marking the resource history as not loaded. When
					// isApplicationClosing is true, these flags are left as they are.
					_resourceModified				= false;
					_stringResourceModified			= false;
					_resourceHistoryLoaded			= false;
				}
			}

			if(_RegexModified)
			{
				message								= DevAssistantConfigurationSettings.ResourceManager.GetString("Message.RegexLibraryChanged");
				title								= DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");
				result								= MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if(result == DialogResult.Yes)
				{
					ExecuteSaveRegexCommand(null);
				}
				else if(!isApplicationClosing)
				{
					_RegexModified					= false;
					// Declining also marks the regex library as not loaded, so its flag no longer
					// says the library is in memory.
					_regexLibraryLoaded				= false;
				}
			}

			if(_thumbnailModified)
			{
				message								= DevAssistantConfigurationSettings.ResourceManager.GetString("Message.ThumbnailChanged");
				title								= DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");
				result								= MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if(result == DialogResult.Yes)
				{
					ExecuteSaveThumbnailCommand(null);
				}
				else if(!isApplicationClosing)
				{
					_thumbnailModified				= false;
					// Declining likewise marks the thumbnail history as not loaded.
					_thumbnailHistoryLoaded			= false;
				}
			}
		}
		#endregion

		#region Properties
		public string CurrentSelectedResourceLanguage
		{
			get
			{
				// The getter has a side effect: a null or empty value is replaced with "en-US" and
				// stored, so later reads return "en-US" until the setter assigns something else.
				if(_currentSelectedResourceLanuage == string.Empty || _currentSelectedResourceLanuage == null)
				{
					_currentSelectedResourceLanuage = "en-US";
				}
				return _currentSelectedResourceLanuage;
			}
			set
			{
				// The setter accepts any value, including null or empty, because the getter falls
				// back to the default on the next read.
				_currentSelectedResourceLanuage = value;
			}
		}
		#endregion
	}
}
