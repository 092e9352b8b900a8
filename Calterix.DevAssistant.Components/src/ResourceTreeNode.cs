using System;
using System.Windows.Forms;

namespace Calterix.DevAssistant.Components
{
	/// <summary>
	/// A resource entry in the tree, either neutral or language specific, with an item count and
	/// comments kept for display.
	/// </summary>
	public class ResourceTreeNode: TreeNode
	{
		private ResourceTreeNodeType _type;
		private int _itemsCount;
		private string _comments;

		public string Comments { get { return _comments; } set { _comments = value; } }
		public int ItemsCount { get { return _itemsCount; } set { _itemsCount = value; } }
		/// <summary>
		/// Type is read-only; it is fixed by the constructor, and a parameterless instance reports
		/// NeutralResource, the enum's zero value.
		/// </summary>
		public ResourceTreeNodeType Type { get { return _type; } }
		public bool IsNeutralResource { get { return _type == ResourceTreeNodeType.NeutralResource; } }
		public bool IsLanguageSpecificResource { get { return _type == ResourceTreeNodeType.LanguageSpecificResource; } }

		public ResourceTreeNode()
		{
		}

		/// <summary>
		/// Constructor for a node off the requested type.
		/// </summary>
		/// <param name="type">Type of the node to be created.</param>
		/// <param name="name">Name of the node to be created.</param>
		public ResourceTreeNode(ResourceTreeNodeType type, string name)
		{
			_type = type;
			Text = name;

			this.SetIcon();
		}

		/// <summary>
		/// Sets node icon.
		/// </summary>
		private void SetIcon()
		{
			// Icons index into the owning TreeView's image list, neutral first at 0, language
			// specific at 1.
			switch (_type)
			{
				case ResourceTreeNodeType.NeutralResource:
					ImageIndex			= 0;		// Neutral resource icon
					SelectedImageIndex	= 0;
					break;
				case ResourceTreeNodeType.LanguageSpecificResource:
					ImageIndex			= 1;		// Language specific resource icon
					SelectedImageIndex	= 1;
					break;
			}
		}
	}

	public enum ResourceTreeNodeType
	{
		NeutralResource,
		LanguageSpecificResource
	}
}
