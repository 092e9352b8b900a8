/*
 * Exercises the Resource Manager tool: each test writes a .resources file with ResourceWriter,
 * opens it through File > Open with a ChooseFile driver answering the file dialog, edits it
 * through the form's private command handlers or through Run, and reads the saved file back with
 * ResourceReader. Message boxes are answered by DialogDriver instances set up before the action
 * that raises them. The tests cover saving and renaming, the prompt to save an edit, replace all,
 * deleting a language file with its history entry, literal find, a refused duplicate name, and
 * where the selection goes after a delete.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Calterix.DevAssistant;
using Calterix.DevAssistant.Components;
using Calterix.DevAssistant.Configuration;
using Xunit;

namespace Calterix.Tests
{
	public class ResourceManagerTests : DevAssistantTestBase
	{
		/// <summary>
		/// Loads every entry into a Hashtable keyed by resource name; the reader is disposed so the
		/// file is not held open when the next save or rename replaces it.
		/// </summary>
		private static Hashtable Read(string path)
		{
			Hashtable items = new Hashtable();
			using (ResourceReader reader = new ResourceReader(path))
			{
				foreach (DictionaryEntry entry in reader)
				{
					items[entry.Key] = entry.Value;
				}
			}
			return items;
		}

		/// <summary>
		/// A resource file with one string (and an image when named), opened with the Resource
		/// Manager's File > Open, which selects it.
		/// </summary>
		private MainForm OpenStrings(string path, string imageName = null)
		{
			// The writer produces the file when disposed, which must happen before Open reads it.
			using (ResourceWriter writer = new ResourceWriter(path))
			{
				writer.AddResource("Title", "Hello world");
				if (imageName != null)
				{
					// A 4×3 Bitmap is stored as an object resource, giving an entry that is not a
					// string.
					writer.AddResource(imageName, new Bitmap(4, 3));
				}
			}
			MainForm form = Start("Resource Manager");
			Open(path);
			return form;
		}

		private static void Open(string path)
		{
			// The offered name is ignored and the full path typed instead.
			using (ChooseFile(offered => path))
			{
				Run("OpenResource");
			}
		}

		[Fact]
		public void SaveWritesTheEditedListAndRenameKeepsTheResourcesExtension()
		{
			MainForm form = OpenStrings(Root + "Strings.resources");
			ListView items = Get<ListView>(form, "_resourceDetailListView");
			Assert.Single(items.Items);

			// The added string gets the placeholder name "[name]", which is the key read back at
			// 489.
			Call(form, "ExecuteAddStringCommand", new object[] { null });
			Get<TextBox>(form, "_stringResourceTextBox").Text = "Added value";
			Call(form, "ExecuteSaveResourceCommand", new object[] { null });

			Hashtable saved = Read(Root + "Strings.resources");
			Assert.Equal("Hello world", saved["Title"]);
			Assert.Equal("Added value", saved["[name]"]);
			// A shorter list saved over the file leaves none of the old bytes behind.
			long before = new FileInfo(Root + "Strings.resources").Length;
			Get<TextBox>(form, "_stringResourceTextBox").Text = "A";
			Call(form, "ExecuteSaveResourceCommand", new object[] { null });
			Assert.True(new FileInfo(Root + "Strings.resources").Length < before);

			// Renaming moves the file on disk and updates the node's Tag to the new full path with
			// the .resources extension.
			form.RenameCurrentSelectedResourceNode("Texts");

			Assert.False(File.Exists(Root + "Strings.resources"));
			Assert.Equal(2, Read(Root + "Texts.resources").Count);
			TreeView tree = Get<TreeView>(form, "_resourceNavigatorTreeView");
			Assert.Equal(Root + "Texts.resources", tree.SelectedNode.Tag);

			// Changing only the case is no duplicate of the node itself.
			using (DialogDriver<Form> error = new DialogDriver<Form>(box => { }, "MessageBoxForm"))
			{
				// The handler is called directly with a label that differs only in case; it must
				// not report a duplicate of the node itself, and the Tag becomes
				// "texts.resources".
				Call(form, "_resourceNavigatorTreeView_AfterLabelEdit", tree, new NodeLabelEditEventArgs(tree.SelectedNode, "texts"));
				Assert.False(error.Shown);
			}
			Assert.Equal(Root + "texts.resources", tree.SelectedNode.Tag);
		}

		[Fact]
		public void AStringEditedBeforeAnotherResourceIsOpenedIsSavedWhenAsked()
		{
			MainForm form = OpenStrings(Root + "Strings.resources");
			// Selecting the item loads its value into the text box; the change is left unsaved.
			Get<ListView>(form, "_resourceDetailListView").Items[0].Selected = true;
			Get<TextBox>(form, "_stringResourceTextBox").Text = "Hello there";
			// Close makes the writer produce an empty but valid resources file.
			new ResourceWriter(Root + "Other.resources").Close();

			using (DialogDriver<Form> ask = new DialogDriver<Form>(box => box.DialogResult = DialogResult.Yes, "MessageBoxForm"))
			{
				// Opening another file while an edit is pending asks to save; answering Yes writes
				// "Hello there" into Strings.resources.
				Open(Root + "Other.resources");
				Assert.True(ask.Shown);
			}

			Assert.Equal("Hello there", Read(Root + "Strings.resources")["Title"]);
		}

		[Fact]
		public void ReplaceAllChangesAStringValueAndAnImageKeepsItsValue()
		{
			MainForm form = OpenStrings(Root + "Strings.resources", "HelloImage");
			// The starting values make both assertions fail if the dialog delegate never ran.
			int found = -1, notFound = 0;
			using (new DialogDriver<ReplacementDialog>(dialog =>
			{
				Get<TextBox>(dialog, "_txtNewValue").Text = "Bye";
				// Lowercase "hello" still replaces "Hello", in the value "Hello world" and also in
				// the name "HelloImage", which becomes "ByeImage".
				Get<TextBox>(dialog, "_txtOldValue").Text = "hello";
				using (new DialogDriver<Form>(box => { }, "MessageBoxForm"))
				using (new DialogDriver<Form>(box => { }, "MessageBoxForm"))
				{
					Call(dialog, "_btnReplaceAll_Click", null, EventArgs.Empty);
					// A new find text searches the whole list again.
					Get<TextBox>(dialog, "_txtOldValue").Text = "world";
					// After a replace all, changing the find text makes FindNext search the list
					// from the start, so "world" is found.
					found = (int)Call(dialog, "FindNext");
				}
				// The find text is matched literally.
				using (new DialogDriver<Form>(box => { }, "MessageBoxForm"))
				{
					Get<TextBox>(dialog, "_txtOldValue").Text = "w.rld";
					// "w.rld" is not found, showing the dot is matched literally.
					notFound = (int)Call(dialog, "FindNext");
				}
			}))
			{
				Call(form, "ExecuteReplaceResourceCommand", new object[] { null });
			}
			Call(form, "ExecuteSaveResourceCommand", new object[] { null });

			Hashtable saved = Read(Root + "Strings.resources");
			Assert.Equal("Bye world", saved["Title"]);
			// The image keeps its Bitmap value under the renamed key.
			Assert.IsType<Bitmap>(saved["ByeImage"]);
			Assert.NotEqual(-1, found);
			Assert.Equal(-1, notFound);
		}

		[Fact]
		public void DeletingALanguageResourceRemovesItsFileNodeAndHistoryEntry()
		{
			MainForm form = OpenStrings(Root + "Strings.resources");
			TreeView tree = Get<TreeView>(form, "_resourceNavigatorTreeView");
			TreeNode strings = tree.SelectedNode;
			new ResourceWriter(Root + "Strings.fr-FR.resources").Close();
			// The fr-FR file is opened as a language resource of Strings, which is why Strings'
			// node holds it.
			Open(Root + "Strings.fr-FR.resources");
			// The tree gets focus before the delete command, as a user's click would give it.
			tree.Focus();

			using (new DialogDriver<Form>(box => box.DialogResult = DialogResult.Yes, "MessageBoxForm"))
			using (new DialogDriver<Form>(box => box.DialogResult = DialogResult.Yes, "MessageBoxForm"))
			{
				// Two confirmations are answered Yes before the file is deleted.
				Call(form, "ExecuteDeleteResourceCommand", new object[] { null });
			}

			Assert.False(File.Exists(Root + "Strings.fr-FR.resources"));
			Assert.Empty(strings.Nodes);
			// The history file is removed by the base class before each test, so only this test's
			// entries are in it.
			string history = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resource Manager/ResourceManager.history"));
			Assert.Contains(Root + "Strings.resources", history);
			Assert.DoesNotContain(Root + "Strings.fr-FR", history);
		}

		[Fact]
		public void FindMatchesNamesAndStringValuesLiterallyWithCaseAndWholeWordOptions()
		{
			MainForm form = OpenStrings(Root + "Strings.resources");
			Func<string, RichTextBoxFinds, int> find = (text, options) => (int)Call(form, "FindNextInCurrentResourceFile", text, 0, options);

			// The result is 0 when found and -1 when not: "hello" matches "Hello" without
			// MatchCase, "Hell" is not a whole word, and "w.rld" has no wildcard dot.
			Assert.Equal(0, find("hello", RichTextBoxFinds.None));
			Assert.Equal(-1, find("hello", RichTextBoxFinds.MatchCase));
			Assert.Equal(-1, find("Hell", RichTextBoxFinds.WholeWord));
			Assert.Equal(0, find("world", RichTextBoxFinds.WholeWord | RichTextBoxFinds.MatchCase));
			Assert.Equal(-1, find("w.rld", RichTextBoxFinds.None));
		}

		[Fact]
		public void ANameThatExistsTypedAfterAddImageIsRefusedAndSaveKeepsEveryItem()
		{
			using (ResourceWriter writer = new ResourceWriter(Root + "Shop.resources"))
			{
				foreach (string item in new string[] { "Brand", "Cart", "Farewell", "Welcome" })
				{
					writer.AddResource(item, item + " text");
				}
			}
			// The image is kept out of the folder that the file dialog shows (Shop's): Mono's dialog
			// makes thumbnails there on a thread that can deadlock with an Open clicked at once.
			Directory.CreateDirectory(Root + "art");
			new Bitmap(4, 3).Save(Root + "art/logo.bmp", System.Drawing.Imaging.ImageFormat.Bmp);
			MainForm form = Start("Resource Manager");
			Open(Root + "Shop.resources");
			ListView items = Get<ListView>(form, "_resourceDetailListView");
			// Cart is selected before the image is added.
			items.FindItemWithText("Cart").Selected = true;
			using (ChooseFile(offered => Root + "art/logo.bmp"))
			{
				Run("AddImage");
			}
			Application.DoEvents();

			// The new name's edit box is open: type "cart" and press Enter.
			TextBox name = Get<TextBox>(Get<Control>(items, "item_control"), "edit_text_box");
			// "cart" differs from the existing "Cart" only in case and is still refused as a
			// duplicate.
			name.Text = "cart";
			using (DialogDriver<Form> duplicate = new DialogDriver<Form>(message => { }, "MessageBoxForm"))
			{
				// Enter commits the edit, which raises the duplicate message.
				Call(name, "OnKeyDown", new KeyEventArgs(Keys.Return));
				Assert.True(duplicate.Shown);
			}
			Run("SaveResource");

			Hashtable saved = Read(Root + "Shop.resources");
			// Five entries: the four strings plus the image, still stored under its file name
			// "logo.bmp" because the typed name was refused.
			Assert.Equal(5, saved.Count);
			Assert.IsType<Bitmap>(saved["logo.bmp"]);
		}

		[Fact]
		public void DeletingTheBottomResourceShowsTheOneAboveIt()
		{
			using (ResourceWriter writer = new ResourceWriter(Root + "Shop.resources"))
			{
				writer.AddResource("Cart", "Cart text");
			}
			using (ResourceWriter writer = new ResourceWriter(Root + "Menu.resources"))
			{
				writer.AddResource("Open", "Open");
				writer.AddResource("Quit", "Quit");
			}
			MainForm form = Start("Resource Manager");
			Open(Root + "Shop.resources");
			// Menu, opened last, is the bottom node and the one selected when the delete runs.
			Open(Root + "Menu.resources");
			TreeView tree = Get<TreeView>(form, "_resourceNavigatorTreeView");
			tree.Focus();

			using (new DialogDriver<Form>(box => box.DialogResult = DialogResult.Yes, "MessageBoxForm"))
			using (new DialogDriver<Form>(box => box.DialogResult = DialogResult.Yes, "MessageBoxForm"))
			{
				Run("DeleteResource");
			}

			Assert.False(File.Exists(Root + "Menu.resources"));
			// The null-conditional turns a missing selection into a failed comparison instead of
			// an exception.
			Assert.Equal("Shop", tree.SelectedNode?.Text);
			Assert.Equal("Cart", Get<ListView>(form, "_resourceDetailListView").Items[0].Text);
			// The status bar shows the newly selected file and its item count.
			Assert.Equal("Shop: 1 items", Get<StatusBarPanel>(form, "_activityStatusBarPanel").Text);
		}
	}
}
