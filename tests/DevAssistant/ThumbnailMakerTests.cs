/*
 * Tests the Thumbnail Image Maker: each writes two 400×300 images into the test's folder and opens
 * them together through Open Selected Images, then creates thumbnails through
 * CreateThumbnailDialog. One test checks the size, format and folder of the written files and
 * removes them again with Quick Delete; the other starts a second MainForm to show that the
 * history restores the folder, its originals and their thumbnails.
 */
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
		/// Starts the Thumbnail Image Maker and opens two 400x300 images of the test's folder with
		/// File > Open Selected Images; the folder node is selected.
		/// </summary>
		private MainForm OpenImages()
		{
			foreach (string name in new string[] { "a.jpg", "b.png" })
			{
				using (Bitmap image = new Bitmap(400, 300))
				{
					// The format follows the extension, giving one JPEG and one PNG source.
					image.Save(Root + name, name.EndsWith("jpg") ? ImageFormat.Jpeg : ImageFormat.Png);
				}
			}
			MainForm form = Start("Thumbnail Image Maker");
			// Both paths go quoted into the single file name box, the form a multiple selection
			// takes.
			using (ChooseFile(offered => "\"" + Root + "a.jpg\" \"" + Root + "b.png\""))
			{
				Run("OpenSelectedImages");
			}
			return form;
		}

		[Fact]
		public void CreateWritesThumbnailsOfTheChosenSizeAndQuickDeleteRemovesThem()
		{
			MainForm form = OpenImages();
			ThumbnailTreeNode folder = (ThumbnailTreeNode)Get<TreeView>(form, "_thumbnailNavigatorTreeView").SelectedNode;
			using (new DialogDriver<CreateThumbnailDialog>(delegate(CreateThumbnailDialog dialog)
				{
					Get<TextBox>(dialog, "_widthTextBox").Text = "64";
					Get<TextBox>(dialog, "_heightTextBox").Text = "48";
					Get<Button>(dialog, "_createButton").PerformClick();
				}))
			{
				Run("CreateThumbnails");
			}

			// Both images get a thumbnail node under their own node in the folder.
			Assert.Equal(2, folder.Nodes.Count);
			ThumbnailTreeNode thumbnail = (ThumbnailTreeNode)folder.Nodes[0].Nodes[0];
			Assert.True(thumbnail.IsThumbnail);
			Assert.Equal("64x48", thumbnail.Text);
			// The using releases the file so Quick Delete can remove it later.
			using (Image written = Image.FromFile((string)thumbnail.Tag))
			{
				Assert.Equal(new Size(64, 48), written.Size);
				Assert.Equal(ImageFormat.Jpeg, written.RawFormat);
			}
			// Thumbnails go into a sub folder named after their size, one file per source image.
			Assert.Equal(2, Directory.GetFiles(Root + "64x48").Length);

			using (new DialogDriver<QuickDeleteThumbnailsDialog>(delegate(QuickDeleteThumbnailsDialog dialog)
				{
					// The dialog proposes the only size that exists, 64x48.
					Assert.Equal("64x48", Get<ComboBox>(dialog, "_dimensionComboBox").Text);
					// Checking the box removes the files as well as the nodes.
					Get<CheckBox>(dialog, "_deleteFileCheckBox").Checked = true;
					Get<Button>(dialog, "_okButton").PerformClick();
				}))
			{
				Run("QuickDeleteThumbnails");
			}

			Assert.Empty(folder.Nodes[0].Nodes);
			Assert.Empty(Directory.GetFiles(Root + "64x48"));
		}

		[Fact]
		public void TheHistoryBringsBackFoldersOriginalsAndThumbnails()
		{
			OpenImages();
			// Create is clicked without entering a size, so the dialog's default size is used:
			// 100x75 for these 400×300 images, as asserted below.
			using (new DialogDriver<CreateThumbnailDialog>(delegate(CreateThumbnailDialog dialog) { Get<Button>(dialog, "_createButton").PerformClick(); }))
			{
				Run("CreateThumbnails");
			}

			// The program starts again and reads the history.
			TreeView tree = Get<TreeView>(Start("Thumbnail Image Maker"), "_thumbnailNavigatorTreeView");

			ThumbnailTreeNode loaded = (ThumbnailTreeNode)tree.Nodes[tree.Nodes.Count - 1];
			Assert.True(loaded.IsFolder);
			// The folder node's Tag is the folder path without its trailing separator.
			Assert.Equal(Root.TrimEnd(Path.DirectorySeparatorChar), loaded.Tag);
			Assert.True(((ThumbnailTreeNode)loaded.Nodes[1]).IsOriginal);
			ThumbnailTreeNode thumbnail = (ThumbnailTreeNode)loaded.Nodes[1].Nodes[0];
			Assert.True(thumbnail.IsThumbnail);
			Assert.Equal("100x75", thumbnail.Text);
			Assert.Equal(75, thumbnail.ImageHeight);
		}
	}
}
