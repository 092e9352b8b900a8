using System;
using System.Windows.Forms;
using Calterix.Framework.IO;

namespace Calterix.DevAssistant.Components
{
	/// <summary>
	/// Holds an information of a tree node inside the result of the thumbnail generator modul.
	/// </summary>
	public class ThumbnailTreeNode : TreeNode
	{
		private ThumbnailTreeNodeType _type;
		private int _imageWidth;
		private int _imageHeight;

		public int ImageWidth { get { return _imageWidth; } set { _imageWidth = value; } }
		public int ImageHeight { get { return _imageHeight; } set { _imageHeight = value; } }
		public bool IsFolder { get { return _type == ThumbnailTreeNodeType.Folder; } }
		public bool IsOriginal {	get { return _type == ThumbnailTreeNodeType.OriginalImage; } }
		public bool IsThumbnail { get { return _type == ThumbnailTreeNodeType.ThumbnailImage; } }

		public ThumbnailTreeNode()
		{
		}

		/// <summary>
		/// Constructor for a node of the requested type.
		/// </summary>
		/// <param name="type">Type of the node to be created.</param>
		/// <param name="name">Name of the node to be created.</param>
		public ThumbnailTreeNode(ThumbnailTreeNodeType type, string name)
		{
			_type	= type;
			Text	= name;

			// ImageIndex values refer to the image list of the owning TreeView; the parameterless
			// constructor never calls this, so such nodes keep default icons.
			SetIcon();
		}

		/// <summary>
		/// Adds the specified node, if it does not exist yet.
		/// </summary>
		/// <param name="node">Node to be added.</param>
		public void AddNode(ThumbnailTreeNode node)
		{
			bool exists = false;

			foreach (ThumbnailTreeNode child in Nodes)
			{
				// Text and Tag are compared case-insensitively; every child and the new node must
				// have a non-null Tag, or ToString throws.
				if ((string.Compare(child.Text, node.Text, true) == 0) &&
					(string.Compare(child.Tag.ToString(), node.Tag.ToString(), true) == 0))
				{
					exists = true;
					break;
				}
			}
			if (!exists)
			{
				Nodes.Add(node);
			}
		}

		/// <summary>
		/// Removes the thumbnail child whose Text equals dimension exactly (case-sensitive) under
		/// each original image, walking folders recursively.
		/// </summary>
		public void QuickDeleteThumbnails(string dimension, bool removePhysicalImageFile)
		{
			switch (_type)
			{
				case ThumbnailTreeNodeType.Folder:
					// Recursively 
					foreach (ThumbnailTreeNode node in Nodes)
					{
						node.QuickDeleteThumbnails(dimension, removePhysicalImageFile);
					}
					break;
				case ThumbnailTreeNodeType.OriginalImage:
					// Only the first matching child is removed, and the loop breaks right after
					// Remove because the Nodes collection was changed during enumeration.
					foreach (ThumbnailTreeNode node in Nodes)
					{
						if (node.Text == dimension)
						{
							if (removePhysicalImageFile)
							{
								// Tag is expected to hold the file path of the thumbnail.
								FileManager.Delete(node.Tag as string);
							}
							node.Remove();
							break;
						}
					}
					break;
			}
		}

		/// <summary>
		/// Children are processed before this node's own file or folder, so folder deletion comes
		/// last; the nodes themselves stay in the tree.
		/// </summary>
		public void RemoveAllChildren(bool removePhysicalImageFile)
		{
			foreach (ThumbnailTreeNode node in Nodes)
			{
				node.RemoveAllChildren(removePhysicalImageFile);
			}
			if (removePhysicalImageFile && (Tag != null))
			{
				if (IsFolder)
				{
					// A folder's Tag is its directory path, deleted recursively.
					DirectoryManager.Delete(Tag as string, true);
				}
				else
				{
					FileManager.Delete(Tag as string);
				}
			}
		}

		/// <summary>
		/// Sets node icon.
		/// </summary>
		private void SetIcon()
		{
			switch (_type)
			{
				case ThumbnailTreeNodeType.Folder:
					ImageIndex			= 0;		// Closed folder icon
					SelectedImageIndex	= 1;		// Opened folder
					break;
				case ThumbnailTreeNodeType.OriginalImage:
					ImageIndex			= 2;		// Original image
					SelectedImageIndex	= 2;
					break;
				case ThumbnailTreeNodeType.ThumbnailImage:
					ImageIndex			= 3;		// Thumbnail icon
					SelectedImageIndex	= 3;
					break;
			}
		}
	}

	public enum ThumbnailTreeNodeType
	{
		Folder,
		OriginalImage,
		ThumbnailImage
	}
}
