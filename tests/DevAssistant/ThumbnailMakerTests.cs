using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Calterix.DevAssistant;
using Calterix.DevAssistant.Components;
using Xunit;

namespace Calterix.Tests
{
	public class ThumbnailMakerTests : DevAssistantTestBase
	{
		/// <summary>
		/// A folder node holding two 400x300 images, as Quick Open builds it.
		/// </summary>
		private ThumbnailTreeNode Folder()
		{
			ThumbnailTreeNode folder = new ThumbnailTreeNode(ThumbnailTreeNodeType.Folder, "pics");
			folder.Tag = Root.TrimEnd(Path.DirectorySeparatorChar);
			foreach (string name in new string[] { "a.jpg", "b.png" })
			{
				using (Bitmap image = new Bitmap(400, 300))
				{
					image.Save(Root + name, name.EndsWith("jpg") ? ImageFormat.Jpeg : ImageFormat.Png);
				}
				ThumbnailTreeNode original = new ThumbnailTreeNode(ThumbnailTreeNodeType.OriginalImage, name);
				original.Tag = Root + name;
				folder.Nodes.Add(original);
			}
			return folder;
		}

		[Fact]
		public void CreateWritesThumbnailsOfTheChosenSizeAndQuickDeleteRemovesThem()
		{
			ThumbnailTreeNode folder = Folder();
			using (CreateThumbnailDialog dialog = new CreateThumbnailDialog(folder))
			{
				Get<TextBox>(dialog, "_widthTextBox").Text = "64";
				Get<TextBox>(dialog, "_heightTextBox").Text = "48";
				Call(dialog, "_createButton_Click", null, EventArgs.Empty);
			}

			ThumbnailTreeNode thumbnail = (ThumbnailTreeNode)folder.Nodes[0].Nodes[0];
			Assert.True(thumbnail.IsThumbnail);
			Assert.Equal("64x48", thumbnail.Text);
			using (Image written = Image.FromFile((string)thumbnail.Tag))
			{
				Assert.Equal(new Size(64, 48), written.Size);
				Assert.Equal(ImageFormat.Jpeg, written.RawFormat);
			}
			Assert.Equal(2, Directory.GetFiles(Root + "64x48").Length);

			using (QuickDeleteThumbnailsDialog dialog = new QuickDeleteThumbnailsDialog(folder))
			{
				Assert.Equal("64x48", Get<ComboBox>(dialog, "_dimensionComboBox").Text);
				Get<CheckBox>(dialog, "_deleteFileCheckBox").Checked = true;
				Call(dialog, "_okButton_Click", null, EventArgs.Empty);
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
			}

			Assert.Empty(folder.Nodes[0].Nodes);
			Assert.Empty(Directory.GetFiles(Root + "64x48"));
		}

		[Fact]
		public void TheHistoryBringsBackFoldersOriginalsAndThumbnails()
		{
			MainForm form = Start("Thumbnail Image Maker");
			TreeView tree = Get<TreeView>(form, "_thumbnailNavigatorTreeView");
			tree.Nodes.Clear();
			ThumbnailTreeNode folder = Folder();
			tree.Nodes.Add(folder);
			using (CreateThumbnailDialog dialog = new CreateThumbnailDialog(folder))
			{
				Call(dialog, "_createButton_Click", null, EventArgs.Empty);
			}

			form.SaveThumbnailHistory();
			Get<TreeView>(form, "_thumbnailNavigatorTreeView").Nodes.Clear();
			typeof(MainForm).GetField("_thumbnailHistoryLoaded", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, false);
			Call(form, "LoadThumbnailHistory");

			ThumbnailTreeNode loaded = (ThumbnailTreeNode)tree.Nodes[tree.Nodes.Count - 1];
			Assert.True(loaded.IsFolder);
			Assert.True(((ThumbnailTreeNode)loaded.Nodes[1]).IsOriginal);
			ThumbnailTreeNode thumbnail = (ThumbnailTreeNode)loaded.Nodes[1].Nodes[0];
			Assert.True(thumbnail.IsThumbnail);
			Assert.Equal("100x75", thumbnail.Text);
			Assert.Equal(75, thumbnail.ImageHeight);
		}
	}
}
