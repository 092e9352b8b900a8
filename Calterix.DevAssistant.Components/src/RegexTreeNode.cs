using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml;

namespace Calterix.DevAssistant.Components
{
	/// <summary>
	/// This class holds an information of one node used in the regular expression library.
	/// Node might represent a root of the collection of the regular expressions or an item itself.
	/// </summary>
	public class RegexTreeNode : TreeNode
	{
		private RegexTreeNodeType _type;
		private string _definition;
		private string _description;
		private DateTime _createdDateTime;
		private DateTime _modifiedDateTime;
		private bool _readOnly;

		public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; } }
		public string RegexDefinition { get { return _definition; } set { _definition = value; } }
		public string RegexDescription { get { return _description; } set { _description = value; } }
		public DateTime CreatedDateTime { get { return _createdDateTime; } set { _createdDateTime = value; } }
		public DateTime ModifiedDateTime { get { return _modifiedDateTime; } set { _modifiedDateTime = value; } }
		public bool IsLibrary { get { return _type == RegexTreeNodeType.Library; } }
		public bool IsFolder { get { return _type == RegexTreeNodeType.Folder; } }
		public bool IsRegularExpression { get { return _type == RegexTreeNodeType.RegularExpression; } }

		/// <summary>
		/// Returns all the child nodes in the collection.
		/// </summary>
		public ArrayList AllChildrenExpressions
		{
			// Collects regular-expression nodes depth-first through folders, in tree order; the
			// result is empty when there are none.
			get
			{
				ArrayList ret = new ArrayList();

				// Every child must be a RegexTreeNode, or the cast in the foreach throws.
				foreach (RegexTreeNode node in this.Nodes)
				{
					if (!node.IsRegularExpression)
					{
						ret.AddRange(node.AllChildrenExpressions);
					}
					else
					{
						ret.Add(node);
					}
				}
				return ret;
			}
		}

		public RegexTreeNode()
		{
		}

		/// <summary>
		/// Constructor for a node of the requested type.
		/// </summary>
		/// <param name="type">Type of the node to be created.</param>
		/// <param name="name">Name of the node to be created.</param>
		public RegexTreeNode(RegexTreeNodeType type, string name)
		{
			_type			= type;
			Text			= name;
			// Only new nodes get the current time; loaders overwrite it with the parsed value.
			_createdDateTime	= DateTime.Now;

			SetIcon();
		}

		/// <summary>
		/// Constructor used for parsing a single folder node from XML document.
		/// </summary>
		public RegexTreeNode(XmlNode xmlNode)
		{
			_type	= RegexTreeNodeType.Folder;
			// A missing name, description or createdAt element makes SelectSingleNode return
			// null, and InnerText throws.
			Text	= xmlNode.SelectSingleNode("name").InnerText;
			RegexDescription	= xmlNode.SelectSingleNode("description").InnerText;
			// DateTime.Parse uses the current culture; it reads the "yyyy-MM-dd HH:mm:ss" form
			// written by ToXmlElement.
			CreatedDateTime	= DateTime.Parse(xmlNode.SelectSingleNode("createdAt").InnerText);

			SetIcon();

			// Loads sub nodes
			XmlNodeList subNodes = xmlNode.SelectNodes("folder");

			// SelectNodes returns an empty list rather than null when nothing matches, so the
			// loops simply do nothing.
			if (subNodes != null)
			{
				foreach (XmlNode subNode in subNodes)
				{
					this.Nodes.Add(new RegexTreeNode(subNode));
				}
			}

			// Loads regexes in this folder
			XmlNodeList regexes = xmlNode.SelectNodes("regex");

			if (regexes != null)
			{
				foreach (XmlNode regex in regexes)
				{
					// Regex elements need name, definition, description, createdAt and modifiedAt,
					// or a NullReferenceException follows.
					RegexTreeNode node = new RegexTreeNode(RegexTreeNodeType.RegularExpression, regex.SelectSingleNode("name").InnerText);
					node.RegexDefinition		= regex.SelectSingleNode("definition").InnerText;
					node.RegexDescription		= regex.SelectSingleNode("description").InnerText;
					node.CreatedDateTime		= DateTime.Parse(regex.SelectSingleNode("createdAt").InnerText);
					node.ModifiedDateTime		= DateTime.Parse(regex.SelectSingleNode("modifiedAt").InnerText);

					this.Nodes.Add(node);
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
				case RegexTreeNodeType.Library:
					ImageIndex			= 0;		// Computer (library)
					SelectedImageIndex	= 0;		// Computer (library)
					break;
				case RegexTreeNodeType.Folder:
					ImageIndex			= 1;		// Closed folder icon
					SelectedImageIndex	= 2;		// Opened folder
					break;
				case RegexTreeNodeType.RegularExpression:
					ImageIndex			= 3;		// Regular expression icon
					SelectedImageIndex	= 3;
					break;
			}
		}

		/// <summary>
		/// Converts current node and all its child nodes to the xml element.
		/// </summary>
		public XmlElement ToXmlElement()
		{
			// The element belongs to this helper document; callers must ImportNode it into their
			// own document before appending it.
			XmlDocument helper = new XmlDocument();

			string elementName = string.Empty;

			if (this.IsFolder)
			{
				elementName = "folder";
			}
			else if (this.IsLibrary)
			{
				elementName = "library";
			}
			else
			{
				elementName = "regex";
			}

			XmlElement element = helper.CreateElement(elementName);

			if (this.IsLibrary)
			{
				// Only the library root carries the version attribute; loading does not read it.
				element.SetAttribute("version", "3.0");
			}
			
			XmlElement nameElement = helper.CreateElement("name");
			XmlText nameText = helper.CreateTextNode(this.Text);
			nameElement.AppendChild(nameText);
			element.AppendChild(nameElement);

			XmlElement descriptionElement = helper.CreateElement("description");
			// A null description yields an empty text node, which loads back as an empty string.
			nameText = helper.CreateTextNode(_description);
			descriptionElement.AppendChild(nameText);
			element.AppendChild(descriptionElement);

			XmlElement createdAtElement	 = helper.CreateElement("createdAt");
			// Fixed format, for example 2020-03-05 14:07:09, with 24-hour time and no time zone.
			nameText = helper.CreateTextNode(this.CreatedDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
			createdAtElement.AppendChild(nameText);
			element.AppendChild(createdAtElement);

			if (!this.IsRegularExpression)
			{
				// Append all the child nodes
				foreach (RegexTreeNode childNode in this.Nodes)
				{
					element.AppendChild(helper.ImportNode(childNode.ToXmlElement(), true));
				}
			}
			else
			{
				XmlElement definitionElement = helper.CreateElement("definition");
				nameText = helper.CreateTextNode(_definition);
				definitionElement.AppendChild(nameText);
				element.AppendChild(definitionElement);

				XmlElement modifiedAtElement = helper.CreateElement("modifiedAt");
				nameText = helper.CreateTextNode(this.ModifiedDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
				modifiedAtElement.AppendChild(nameText);
				element.AppendChild(modifiedAtElement);
			}
			return element;
		}

		#region Saving and loading

		/// <summary>
		/// Saves current instance to the specified file.
		/// </summary>
		/// <param name="filePath">File to save the node data to.</param>
		public void Save(string filePath)
		{
			XmlDocument document = new XmlDocument();
			// The root element is the one produced by this node, so Save is only loadable by
			// LoadRegexLibrary when called on a library node.
			document.AppendChild(document.ImportNode(this.ToXmlElement(), true));

			document.Save(filePath);
		}

		/// <summary>
		/// Loads Regex library from specified path and returns Regex treenode root node.
		/// </summary>
		/// <param name="filePath">File to load regex collection from.</param>
		public static RegexTreeNode LoadRegexLibrary(string filePath)
		{
			XmlDocument document = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the file are not fetched.
			document.XmlResolver = null;
			document.Load(filePath);
			
			// The root must be a library element, or library is null and the next line throws.
			XmlNode library = document.SelectSingleNode("/library");

			string name = library.SelectSingleNode("name").InnerText;
			RegexTreeNode root = new RegexTreeNode(RegexTreeNodeType.Library, name);
			root.RegexDescription	= library.SelectSingleNode("description").InnerText;
			root.CreatedDateTime	= DateTime.Parse(library.SelectSingleNode("createdAt").InnerText);

			// Loads folders to library
			XmlNodeList subNodes = library.SelectNodes("folder");

			if (subNodes != null)
			{
				foreach (XmlNode subNode in subNodes)
				{
					root.Nodes.Add(new RegexTreeNode(subNode));
				}
			}

			// Loads regexes directly in library
			XmlNodeList regexes = library.SelectNodes("regex");

			if (regexes != null)
			{
				foreach (XmlNode regex in regexes)
				{
					name = regex.SelectSingleNode("name").InnerText;
					RegexTreeNode node = new RegexTreeNode(RegexTreeNodeType.RegularExpression, name);
					node.RegexDefinition	= regex.SelectSingleNode("definition").InnerText;
					node.RegexDescription	= regex.SelectSingleNode("description").InnerText;
					node.CreatedDateTime	= DateTime.Parse(regex.SelectSingleNode("createdAt").InnerText);
					node.ModifiedDateTime	= DateTime.Parse(regex.SelectSingleNode("modifiedAt").InnerText);

					root.Nodes.Add(node);
				}
			}
			return root;
		}

		#endregion
	}

	public enum RegexTreeNodeType
	{
		Library,
		Folder,
		RegularExpression
	}
}
