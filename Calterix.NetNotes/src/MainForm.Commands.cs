/*
 * Registers the main form's commands with the shared command manager held in the configuration
 * settings. Each command pairs a name with an execute handler, a status-update handler and the
 * controls that invoke it. CreateCommands calls one creator per command group in a fixed order.
 * The article-source command opens a dialog on the selected node, and the search-results command
 * clears the results list.
 */
using System.Resources;
using System.Windows.Forms;

namespace Calterix.NetNotes
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Create commands.
		/// </summary>
		private void CreateCommands()
		{
			CreateFileCommands();
			CreateEditCommands();
			CreateContentCommands();
			CreateViewCommands();
			CreateFormatCommands();
			CreateToolsCommands();
			CreateHelpCommands();
			CreateSearchResultsCommands();
			CreateArticleEditorCommands();
		}

		/// <summary>
		/// Create ArticleEditor commands.
		/// </summary>
		private void CreateArticleEditorCommands()
		{
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
                (new Framework.WinForms.Command("MaintainArticleSource", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteMaintainArticleSourceCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateMaintainArticleSourceCommand)));
			// The indexer looks the command up by the exact name registered just above, so the two
			// strings must change together.
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["MaintainArticleSource"].Invokers.Add(_editArticleSourceEditorContextMenuItem);
		}
		private void ExecuteMaintainArticleSourceCommand(Framework.WinForms.Command cmd)
		{
			// The schema watcher flag stays off while the dialog is open and is set back once it
			// closes.
			_isSchemaFileWatcherEnabled = false;

			// The dialog gets the selected node and true whenever the article editor is not in
			// edit mode.
			using (MaintainArticleSourceDialog dialog = new MaintainArticleSourceDialog(_currentSelectedNode, !_articleEditor.IsEditMode))
			{
				dialog.ShowDialog(this);
			}

			_isSchemaFileWatcherEnabled = true;
		}
		private void UpdateMaintainArticleSourceCommand(Framework.WinForms.Command cmd)
		{
			cmd.Enabled = true;
		}

		/// <summary>
		/// Create SearchResults commands.
		/// </summary>
		private void CreateSearchResultsCommands()
		{
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
			    (new Framework.WinForms.Command("EmptySearchResults", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteEmptySearchResultsCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateEmptySearchResultsCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["EmptySearchResults"].Invokers.Add(_emptySearchResultCtxMenuItem);
		}
		private void ExecuteEmptySearchResultsCommand(Framework.WinForms.Command cmd)
		{
			_searchResultsListView.Items.Clear();
		}
		private void UpdateEmptySearchResultsCommand(Framework.WinForms.Command cmd)
		{
			// Enabled only while the list holds at least one item, so emptying an already empty
			// list is not offered.
			cmd.Enabled = (_searchResultsListView.Items.Count > 0);
		}
	}
}
