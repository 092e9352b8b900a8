using System;
using System.Collections;
using System.DirectoryServices;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using Calterix.Framework.IO;
using Calterix.Framework.Resources;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// A node of a library tree: the library itself, a folder, an article or the recycle bin.
	/// A library is a directory; every container (library, folder, recycle bin) is a directory
	/// holding a data file that lists its children with their metadata; an article is an HTML
	/// file in its container with an attachment folder of the same name beside it. Path is
	/// worked out from Text every time, so renaming a node in the tree renames it on disk only
	/// when the caller moves the directory or file.
	/// </summary>
	public class NavigatorTreeNode : TreeNode, IComparer
	{
		#region Constants

		private const string ArticleExtension = ".htm";

		// Image indexes in the navigator's image list.
		private const int LibraryIcon = 0;
		private const int FolderIcon = 1;
		private const int FolderSelectedIcon = 2;
		private const int ArticleIcon = 3;
		private const int ArticleSelectedIcon = 4;
		private const int RecycleBinFullIcon = 5;
		private const int FolderWrongIcon = 6;
		private const int RecycleBinEmptyIcon = 7;

		#endregion

		#region Fields

		private static SortType _sortType = SortType.ByName;
		private static SortDirection _sortDirection = SortDirection.Ascending;
		private static bool _sortCriteriaRead = false;
		private static int _sortCriteriaVersion = 0;

		private string _guid;
		private NavigatorTreeNodeType _type;
		private string _libraryRootPath = null;
		private string _libraryVersion = null;
		private bool _readOnly = false;
		private int _rating = 0;
		private string _keywords = string.Empty;
		private string _comments = string.Empty;
		private string _uri = string.Empty;
		private DateTime _createdDateTime = DateTime.MinValue;
		private DateTime _modifiedDateTime = DateTime.MinValue;
		private AttachmentCollection _attachments = new AttachmentCollection();
		private bool _isLoaded = true;
		private bool _isWrong = false;
		private bool _isSorted = false;
		private int _sortedVersion = -1;
		private bool _isSortCriteriaChanged = false;
		private bool _changed = false;
		private string _newName = string.Empty;
		private ArrayList _matchesForFind = new ArrayList();
		private NodeFindingEventHander _findingStatusHandler = null;
		private EventHandler _nodeFoundHandler = null;
		private EventHandler _nodeCountingHandler = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Opens the library stored in the directory libraryPath and reads its first level.
		/// Throws when the directory holds no readable library.
		/// </summary>
		public NavigatorTreeNode(string libraryPath)
			: this(null, NavigatorTreeNodeType.Library, string.Empty)
		{
			libraryPath = DirectoryManager.TrimTerminalBackSlash(libraryPath);
			int index = libraryPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar);
			Text = libraryPath.Substring(index + 1);
			_libraryRootPath = libraryPath.Substring(0, index + 1);

			XmlElement root = ReadLibraryFile(libraryPath);
			_libraryVersion = root.GetAttribute("version");
			_guid = root.GetAttribute("guid");
			if (_guid.Length == 0)
			{
				_guid = System.Guid.NewGuid().ToString();
			}
			ReadFields(root, this, _libraryVersion);
			DirectoryInfo dirInfo = new DirectoryInfo(libraryPath);
			_createdDateTime = dirInfo.CreationTime;
			_modifiedDateTime = dirInfo.LastWriteTime;

			_isLoaded = false;
			LoadChildNodes(false, false, true, false);
		}

		/// <summary>
		/// A new node held in memory only; nothing is written before Save.
		/// </summary>
		public NavigatorTreeNode(string guid, NavigatorTreeNodeType type, string name)
		{
			_guid = guid;
			_type = type;
			Text = name;
			SetIcon();
		}

		#endregion

		#region Static Properties

		/// <summary>
		/// The key by which every tree is sorted; it starts from the saved option.
		/// </summary>
		public static SortType SortType
		{
			get { ReadSortCriteria(); return _sortType; }
			set { ReadSortCriteria(); _sortType = value; _sortCriteriaVersion++; }
		}

		/// <summary>
		/// The direction in which every tree is sorted; it starts from the saved option.
		/// </summary>
		public static SortDirection SortDirection
		{
			get { ReadSortCriteria(); return _sortDirection; }
			set { ReadSortCriteria(); _sortDirection = value; _sortCriteriaVersion++; }
		}

		private static void ReadSortCriteria()
		{
			if (!_sortCriteriaRead)
			{
				_sortCriteriaRead = true;
				_sortType = NetNotesOptionSettings.DefaultSortType;
				_sortDirection = NetNotesOptionSettings.DefaultSortDirection;
			}
		}

		#endregion

		#region Properties

		public string Guid
		{
			get { return _guid; }
			set { _guid = value; }
		}

		public NavigatorTreeNodeType Type
		{
			get { return _type; }
		}

		public bool IsLibrary
		{
			get { return _type == NavigatorTreeNodeType.Library; }
		}

		public bool IsFolder
		{
			get { return _type == NavigatorTreeNodeType.Folder; }
		}

		public bool IsArticle
		{
			get { return _type == NavigatorTreeNodeType.Article; }
		}

		public bool IsRecyleBin
		{
			get { return _type == NavigatorTreeNodeType.RecycleBin; }
		}

		/// <summary>
		/// True for a node below the recycle bin.
		/// </summary>
		public bool IsInRecycleBin
		{
			get
			{
				for (NavigatorTreeNode node = Parent as NavigatorTreeNode; node != null; node = node.Parent as NavigatorTreeNode)
				{
					if (node.IsRecyleBin)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// The library at the top of this node's tree (the node itself for a library).
		/// </summary>
		public NavigatorTreeNode LibraryNode
		{
			get
			{
				NavigatorTreeNode node = this;
				while (node.Parent is NavigatorTreeNode)
				{
					node = (NavigatorTreeNode)node.Parent;
				}
				return node;
			}
		}

		/// <summary>
		/// The directory that holds the library, ending with a separator.
		/// </summary>
		public string LibraryRootPath
		{
			get { return LibraryNode == this ? _libraryRootPath : LibraryNode.LibraryRootPath; }
			set { _libraryRootPath = value; }
		}

		/// <summary>
		/// "3.0", "4.0" or "4.1": the format of the library's data files.
		/// </summary>
		public string LibraryVersion
		{
			get
			{
				if (LibraryNode != this)
				{
					return LibraryNode.LibraryVersion;
				}
				if (_libraryVersion == null || _libraryVersion.Length == 0)
				{
					_libraryVersion = NetNotesConfigurationSettings.CurrentLibraryVersion;
				}
				return _libraryVersion;
			}
			set { _libraryVersion = value; }
		}

		public bool ReadOnly
		{
			get { return _readOnly; }
			set { _readOnly = value; }
		}

		/// <summary>
		/// The node's directory, or for an article its HTML file.
		/// </summary>
		public string Path
		{
			get
			{
				NavigatorTreeNode parent = Parent as NavigatorTreeNode;
				string path;
				if (parent != null)
				{
					path = parent.Path + DirectoryManager.DirectorySeparatorChar + Text;
				}
				else
				{
					path = _libraryRootPath + Text;
				}
				return IsArticle ? path + ArticleExtension : path;
			}
		}

		/// <summary>
		/// Path less the library root path, so it starts with the library's name.
		/// </summary>
		public string RelativePath
		{
			get { return Path.Substring(LibraryRootPath == null ? 0 : LibraryRootPath.Length); }
		}

		/// <summary>
		/// The article's attachment folder, beside its HTML file.
		/// </summary>
		public string AttachmentPath
		{
			get
			{
				string path = Path;
				return IsArticle ? path.Substring(0, path.Length - ArticleExtension.Length) : path;
			}
		}

		public AttachmentCollection Attachments
		{
			get { return _attachments; }
		}

		public int Rating
		{
			get { return _rating; }
			set { _rating = value; }
		}

		public string Keywords
		{
			get { return _keywords; }
			set { _keywords = value == null ? string.Empty : value; }
		}

		public string Comments
		{
			get { return _comments; }
			set { _comments = value == null ? string.Empty : value; }
		}

		public string Uri
		{
			get { return _uri; }
			set { _uri = value == null ? string.Empty : value; }
		}

		public DateTime CreatedDateTime
		{
			get { return _createdDateTime; }
			set { _createdDateTime = value; }
		}

		public DateTime ModifiedDateTime
		{
			get { return _modifiedDateTime; }
			set { _modifiedDateTime = value; }
		}

		/// <summary>
		/// True once the children have been read; set it false to have them read again.
		/// </summary>
		public bool IsLoaded
		{
			get { return _isLoaded; }
			set { _isLoaded = value; }
		}

		/// <summary>
		/// True when the node's data file could not be read.
		/// </summary>
		public bool IsWrong
		{
			get { return _isWrong; }
		}

		public bool IsSorted
		{
			get { return _isSorted; }
			set { _isSorted = value; }
		}

		/// <summary>
		/// Set after the sort criteria change, so that the next load sorts the children again.
		/// </summary>
		public bool IsSortCriteriaChanged
		{
			get { return _isSortCriteriaChanged; }
			set { _isSortCriteriaChanged = value; }
		}

		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}

		public string NewName
		{
			get { return _newName; }
			set { _newName = value; }
		}

		/// <summary>
		/// The matches of the last content search in this article.
		/// </summary>
		public ArrayList MatchesForFind
		{
			get { return _matchesForFind; }
		}

		/// <summary>
		/// Number of files under the node: what ZipTo writes.
		/// </summary>
		public int TotalFileNumber
		{
			get { return GetFiles().Count; }
		}

		#endregion

		#region Loading

		/// <summary>
		/// Reads the children from the node's data file and sorts them.
		/// </summary>
		/// <param name="recursive">Also load the children's children.</param>
		/// <param name="foldersOnly">Leave the articles out (trees for picking a folder).</param>
		/// <param name="useLoaded">Keep the children already read; false reads them again.</param>
		/// <param name="reserved">Not used.</param>
		public void LoadChildNodes(bool recursive, bool foldersOnly, bool useLoaded, bool reserved)
		{
			if (IsArticle)
			{
				_isLoaded = true;
				return;
			}
			if (!(useLoaded && _isLoaded))
			{
				try
				{
					ReadChildNodes(foldersOnly);
					_isWrong = false;
				}
				catch
				{
					_isWrong = true;
					SetIcon();
					throw;
				}
				finally
				{
					_isLoaded = true;
				}
				Sort();
			}
			else if (!_isSorted || _sortedVersion != _sortCriteriaVersion || _isSortCriteriaChanged)
			{
				Sort();
			}
			_isSortCriteriaChanged = false;

			if (recursive)
			{
				Exception firstError = null;
				foreach (NavigatorTreeNode child in Nodes)
				{
					try
					{
						child.LoadChildNodes(true, foldersOnly, useLoaded, reserved);
					}
					catch (Exception ex)
					{
						if (firstError == null)
						{
							firstError = ex;
						}
					}
				}
				if (firstError != null)
				{
					throw firstError;
				}
			}
		}

		private void ReadChildNodes(bool foldersOnly)
		{
			string version = LibraryVersion;
			XmlDocument doc = new XmlDocument();
			doc.Load(DataFilePath(version));
			XmlElement root = doc.DocumentElement;
			if (root == null || root.Name != "netnotes")
			{
				throw new NavigatorTreeNodeException("Wrong data file: " + DataFilePath(version));
			}

			ArrayList children = new ArrayList();
			foreach (XmlElement item in SelectItems(root, version))
			{
				string typeName = version == "4.1" ? Field(item, "type") : (version == "4.0" ? item.GetAttribute("type") : item.Name);
				NavigatorTreeNodeType type = (NavigatorTreeNodeType)Enum.Parse(typeof(NavigatorTreeNodeType), typeName, true);
				if (foldersOnly && type == NavigatorTreeNodeType.Article)
				{
					continue;
				}
				string guid = Field(item, "guid");
				// A child already in the tree is kept, so references to it stay valid.
				NavigatorTreeNode child = FindNodeByGuid(guid, false);
				if (child == null || child._type != type)
				{
					child = new NavigatorTreeNode(guid, type, Field(item, "name"));
					child._isLoaded = type == NavigatorTreeNodeType.Article;
				}
				child.Text = Field(item, "name");
				ReadFields(item, child, version);
				children.Add(child);
			}

			// Only the nodes that come or go are touched, so the tree keeps its selection.
			NavigatorTreeNode[] current = new NavigatorTreeNode[Nodes.Count];
			Nodes.CopyTo(current, 0);
			foreach (NavigatorTreeNode node in current)
			{
				if (!children.Contains(node))
				{
					Nodes.Remove(node);
				}
			}
			foreach (NavigatorTreeNode child in children)
			{
				if (child.Parent != this)
				{
					Nodes.Add(child);
				}
				if (child._modifiedDateTime == DateTime.MinValue)
				{
					child.TakeDatesFromDisk();
				}
			}
			_isSorted = false;
			SetIcon();
		}

		/// <summary>
		/// The file that lists this container's children in the given library version.
		/// </summary>
		private string DataFilePath(string version)
		{
			string fileName = NetNotesConstants.NetNotesSchemaFileName;
			if (version == NetNotesConstants.LibraryVersion30)
			{
				fileName = IsLibrary ? NetNotesConstants.LibrarySchemaFileName30 : NetNotesConstants.FolderSchemaFileName30;
			}
			return Path + DirectoryManager.DirectorySeparatorChar + fileName;
		}

		private static XmlNodeList SelectItems(XmlElement root, string version)
		{
			switch (version)
			{
				case "4.1":
					return root.SelectNodes("noteitem");
				case "4.0":
					return root.SelectNodes("noteitems/noteitem");
				case "3.0":
					return root.SelectNodes("folder | article | recyclebin");
				default:
					throw new NavigatorTreeNodeException("Unsupported library version: " + version);
			}
		}

		private static string Field(XmlElement element, string name)
		{
			XmlNode node = element.SelectSingleNode(name);
			return node == null ? string.Empty : node.InnerText;
		}

		private static void ReadFields(XmlElement element, NavigatorTreeNode node, string version)
		{
			string rating = Field(element, "rating");
			node._rating = rating.Length > 0 ? int.Parse(rating) : 0;
			node._keywords = Field(element, "keywords");
			node._comments = Field(element, "comments");
			node._uri = Field(element, "uri");
			string created = Field(element, "created");
			string modified = Field(element, "modified");
			node._createdDateTime = created.Length > 0 ? XmlConvert.ToDateTime(created, XmlDateTimeSerializationMode.RoundtripKind) : DateTime.MinValue;
			node._modifiedDateTime = modified.Length > 0 ? XmlConvert.ToDateTime(modified, XmlDateTimeSerializationMode.RoundtripKind) : DateTime.MinValue;
			node._attachments = new AttachmentCollection();
			if (version != NetNotesConstants.LibraryVersion30)
			{
				foreach (XmlNode attachment in element.SelectNodes("attachments/attachment"))
				{
					node._attachments.Add(new Attachment(version, attachment));
				}
			}
		}

		private void TakeDatesFromDisk()
		{
			FileSystemInfo info = IsArticle ? (FileSystemInfo)new FileInfo(Path) : new DirectoryInfo(Path);
			if (info.Exists)
			{
				_createdDateTime = info.CreationTime;
				_modifiedDateTime = info.LastWriteTime;
			}
		}

		/// <summary>
		/// The root element of the library's data file (4.x first, then 3.0).
		/// </summary>
		private static XmlElement ReadLibraryFile(string libraryPath)
		{
			string file = libraryPath + DirectoryManager.DirectorySeparatorChar + NetNotesConstants.NetNotesSchemaFileName;
			if (!File.Exists(file))
			{
				file = libraryPath + DirectoryManager.DirectorySeparatorChar + NetNotesConstants.LibrarySchemaFileName30;
			}
			if (!File.Exists(file))
			{
				throw new NavigatorTreeNodeException("Not a library: " + libraryPath);
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlElement root = doc.DocumentElement;
			if (root == null || root.Name != "netnotes")
			{
				throw new NavigatorTreeNodeException("Wrong library file: " + file);
			}
			switch (root.GetAttribute("version"))
			{
				case "3.0":
				case "4.0":
				case "4.1":
					return root;
				default:
					throw new NavigatorTreeNodeException("Unsupported library version in " + file);
			}
		}

		/// <summary>
		/// Throws when path is not a library that can be opened.
		/// </summary>
		public static void VerifyLibraryNode(string path)
		{
			ReadLibraryFile(DirectoryManager.TrimTerminalBackSlash(path));
		}

		#endregion

		#region Saving

		/// <summary>
		/// Writes this container's data file in the library's version, making the directory when
		/// it is missing. A container whose children have not been read has nothing new to write.
		/// For an article the container that lists it is saved.
		/// </summary>
		public void Save()
		{
			if (IsArticle)
			{
				if (Parent is NavigatorTreeNode)
				{
					((NavigatorTreeNode)Parent).Save();
				}
				return;
			}
			if (!_isLoaded)
			{
				return;
			}
			string version = LibraryVersion;
			DirectoryManager.Create(Path, false);

			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			XmlElement root = doc.CreateElement("netnotes");
			doc.AppendChild(root);
			root.SetAttribute("version", version);
			root.SetAttribute("guid", _guid);
			root.SetAttribute("type", _type.ToString());
			if (IsLibrary)
			{
				WriteFields(root, this, version);
			}

			XmlElement items = root;
			if (version == NetNotesConstants.LibraryVersion40)
			{
				items = doc.CreateElement("noteitems");
				root.AppendChild(items);
			}
			foreach (NavigatorTreeNode child in Nodes)
			{
				XmlElement item;
				if (version == NetNotesConstants.LibraryVersion30)
				{
					item = doc.CreateElement(child._type.ToString().ToLower());
				}
				else
				{
					item = doc.CreateElement("noteitem");
					if (version == NetNotesConstants.LibraryVersion40)
					{
						item.SetAttribute("type", child._type.ToString());
					}
					else
					{
						AddField(item, "type", child._type.ToString());
					}
				}
				AddField(item, "name", child.Text);
				AddField(item, "guid", child._guid);
				WriteFields(item, child, version);
				items.AppendChild(item);
			}
			doc.Save(DataFilePath(version));
		}

		private static void AddField(XmlElement element, string name, string value)
		{
			XmlElement field = element.OwnerDocument.CreateElement(name);
			if (value != null && value.Length > 0)
			{
				field.InnerText = value;
			}
			element.AppendChild(field);
		}

		private static void WriteFields(XmlElement element, NavigatorTreeNode node, string version)
		{
			AddField(element, "rating", node._rating.ToString());
			AddField(element, "keywords", node._keywords);
			AddField(element, "comments", node._comments);
			AddField(element, "uri", node._uri);
			AddField(element, "created", XmlConvert.ToString(node._createdDateTime, XmlDateTimeSerializationMode.RoundtripKind));
			AddField(element, "modified", XmlConvert.ToString(node._modifiedDateTime, XmlDateTimeSerializationMode.RoundtripKind));
			if (version != NetNotesConstants.LibraryVersion30 && node._attachments.Count > 0)
			{
				XmlElement attachments = element.OwnerDocument.CreateElement("attachments");
				foreach (Attachment attachment in node._attachments)
				{
					attachments.AppendChild(element.OwnerDocument.ImportNode(attachment.ToXmlNode(version), true));
				}
				element.AppendChild(attachments);
			}
		}

		/// <summary>
		/// Writes the node's tree as a new library newRootPath + newName in the given version.
		/// The recycle bin is left behind; opening the new library gives it an empty one.
		/// </summary>
		public void SaveAsLibrary(string version, string newRootPath, string newName)
		{
			NavigatorTreeNode library = new NavigatorTreeNode(System.Guid.NewGuid().ToString(), NavigatorTreeNodeType.Library, newName);
			library.LibraryRootPath = newRootPath;
			library.LibraryVersion = version;
			library.Save();
			if (IsArticle)
			{
				CopyNode(this, library, false);
				return;
			}
			LoadChildNodes(false, false, true, false);
			foreach (NavigatorTreeNode child in Nodes)
			{
				if (!child.IsRecyleBin)
				{
					CopyNode(child, library, false);
				}
			}
		}

		/// <summary>
		/// Rewrites every data file of the library from fromVersion to toVersion and calls
		/// perNode for each node (sender = node). The 3.0 files are removed once converted.
		/// </summary>
		public void Upgrade(string fromVersion, string toVersion, EventHandler perNode)
		{
			NavigatorTreeNode library = LibraryNode;
			library._libraryVersion = fromVersion;
			_isLoaded = false;
			LoadChildNodes(true, false, true, false);
			library._libraryVersion = toVersion;
			UpgradeNode(fromVersion, perNode);
		}

		private void UpgradeNode(string fromVersion, EventHandler perNode)
		{
			if (!IsArticle)
			{
				Save();
				if (fromVersion == NetNotesConstants.LibraryVersion30 && fromVersion != LibraryVersion)
				{
					FileManager.Delete(DataFilePath(fromVersion));
				}
			}
			if (perNode != null)
			{
				perNode(this, EventArgs.Empty);
			}
			foreach (NavigatorTreeNode child in Nodes)
			{
				child.UpgradeNode(fromVersion, perNode);
			}
		}

		#endregion

		#region Tree Changes

		public void AddNode(NavigatorTreeNode child)
		{
			AddNode(child, false, false);
		}

		/// <summary>
		/// Puts child under this node; the caller saves.
		/// </summary>
		public void AddNode(NavigatorTreeNode child, bool sort, bool save)
		{
			Nodes.Add(child);
			_isSorted = false;
			SetIcon();
			if (sort)
			{
				Sort();
			}
			if (save)
			{
				Save();
			}
		}

		/// <summary>
		/// Takes child out of the tree; nothing on disk changes.
		/// </summary>
		public void RemoveNode(NavigatorTreeNode child, bool save)
		{
			Nodes.Remove(child);
			SetIcon();
			if (save)
			{
				Save();
			}
		}

		/// <summary>
		/// Deletes child for good: its files, its node and its line in the data file.
		/// </summary>
		public void RemoveChild(NavigatorTreeNode child)
		{
			DeleteFromDisk(child);
			Nodes.Remove(child);
			SetIcon();
			Save();
		}

		/// <summary>
		/// Deletes every child for good (empties the recycle bin).
		/// </summary>
		public void RemoveAllChidren()
		{
			LoadChildNodes(false, false, true, false);
			foreach (NavigatorTreeNode child in Nodes)
			{
				DeleteFromDisk(child);
			}
			Nodes.Clear();
			SetIcon();
			Save();
		}

		private static void DeleteFromDisk(NavigatorTreeNode node)
		{
			if (node.IsArticle)
			{
				if (Directory.Exists(node.AttachmentPath))
				{
					Directory.Delete(node.AttachmentPath, true);
				}
				FileManager.Delete(node.Path);
			}
			else if (Directory.Exists(node.Path))
			{
				Directory.Delete(node.Path, true);
			}
		}

		/// <summary>
		/// Moves node with its files under newParent and saves both containers. A name already
		/// used there gets a number added. assignNewGuids gives the moved nodes new ids.
		/// </summary>
		public static void MoveNode(NavigatorTreeNode node, NavigatorTreeNode newParent, bool assignNewGuids)
		{
			NavigatorTreeNode oldParent = (NavigatorTreeNode)node.Parent;
			newParent.LoadChildNodes(false, false, true, false);
			string oldPath = node.Path;
			string oldAttachmentPath = node.AttachmentPath;
			string oldName = node.Text;
			string newName = newParent.DetermineUnusedNodeName(node.Text);

			node.Remove();
			node.Text = newName;
			newParent.Nodes.Add(node);
			if (node.IsArticle)
			{
				if (File.Exists(oldPath))
				{
					File.Move(oldPath, node.Path);
				}
				if (Directory.Exists(oldAttachmentPath))
				{
					Directory.Move(oldAttachmentPath, node.AttachmentPath);
				}
				node.RenameAttachmentReferences(oldName);
			}
			else if (Directory.Exists(oldPath))
			{
				Directory.Move(oldPath, node.Path);
			}
			if (assignNewGuids)
			{
				node.AssignNewGuids();
			}

			oldParent.SetIcon();
			newParent.SetIcon();
			newParent.Sort();
			oldParent.Save();
			newParent.Save();
		}

		/// <summary>
		/// Copies node with its files and its whole tree under targetParent and saves it. A name
		/// already used there gets a number added. assignNewGuids gives the copies new ids.
		/// </summary>
		public static void CopyNode(NavigatorTreeNode node, NavigatorTreeNode targetParent, bool assignNewGuids)
		{
			targetParent.LoadChildNodes(false, false, true, false);
			NavigatorTreeNode copy = CloneNode(node);
			copy._guid = assignNewGuids ? System.Guid.NewGuid().ToString() : node._guid;
			copy.Text = targetParent.DetermineUnusedNodeName(node.Text);
			copy._isLoaded = true;
			if (!copy.IsArticle)
			{
				// A library or recycle bin copied into another library becomes a folder there.
				copy._type = NavigatorTreeNodeType.Folder;
				copy.SetIcon();
			}
			targetParent.Nodes.Add(copy);

			if (node.IsArticle)
			{
				File.Copy(node.Path, copy.Path, true);
				if (Directory.Exists(node.AttachmentPath))
				{
					CopyDirectory(node.AttachmentPath, copy.AttachmentPath);
				}
				copy.RenameAttachmentReferences(node.Text);
			}
			else
			{
				copy.Save();
				node.LoadChildNodes(false, false, true, false);
				foreach (NavigatorTreeNode child in node.Nodes)
				{
					if (!(node.IsLibrary && child.IsRecyleBin))
					{
						CopyNode(child, copy, assignNewGuids);
					}
				}
			}
			targetParent.SetIcon();
			targetParent.Sort();
			targetParent.Save();
		}

		private static void CopyDirectory(string source, string target)
		{
			Directory.CreateDirectory(target);
			foreach (string file in Directory.GetFiles(source))
			{
				File.Copy(file, target + DirectoryManager.DirectorySeparatorChar + System.IO.Path.GetFileName(file), true);
			}
			foreach (string directory in Directory.GetDirectories(source))
			{
				CopyDirectory(directory, target + DirectoryManager.DirectorySeparatorChar + System.IO.Path.GetFileName(directory));
			}
		}

		private void AssignNewGuids()
		{
			_guid = System.Guid.NewGuid().ToString();
			foreach (NavigatorTreeNode child in Nodes)
			{
				child.AssignNewGuids();
			}
		}

		/// <summary>
		/// After an article got a new name its attachment links ("Name/file") point at the old
		/// folder: they are turned to the new name in the attachment list and the HTML file.
		/// </summary>
		private void RenameAttachmentReferences(string oldName)
		{
			if (oldName == Text)
			{
				return;
			}
			foreach (Attachment attachment in _attachments)
			{
				if (attachment.Uri != null && attachment.Uri.StartsWith(oldName + "/"))
				{
					attachment.Uri = Text + attachment.Uri.Substring(oldName.Length);
				}
			}
			if (File.Exists(Path))
			{
				Encoding encoding;
				string html;
				using (StreamReader reader = new StreamReader(Path, Encoding.Default, true))
				{
					html = reader.ReadToEnd();
					encoding = reader.CurrentEncoding;
				}
				html = html.Replace("\"" + oldName + "/", "\"" + Text + "/")
					.Replace("\"" + HttpUtility.UrlPathEncode(oldName) + "/", "\"" + HttpUtility.UrlPathEncode(Text) + "/");
				using (StreamWriter writer = new StreamWriter(Path, false, encoding))
				{
					writer.Write(html);
				}
			}
		}

		/// <summary>
		/// A copy of the node's data with no children and no tree, to be loaded in another tree.
		/// </summary>
		public static NavigatorTreeNode CloneNode(NavigatorTreeNode node)
		{
			NavigatorTreeNode clone = new NavigatorTreeNode(node._guid, node._type, node.Text);
			clone._libraryRootPath = node.LibraryRootPath;
			clone._libraryVersion = node.LibraryVersion;
			clone._readOnly = node._readOnly;
			clone._rating = node._rating;
			clone._keywords = node._keywords;
			clone._comments = node._comments;
			clone._uri = node._uri;
			clone._createdDateTime = node._createdDateTime;
			clone._modifiedDateTime = node._modifiedDateTime;
			clone._attachments = new AttachmentCollection(node._attachments);
			clone._isLoaded = node.IsArticle;
			return clone;
		}

		/// <summary>
		/// baseName, or baseName with the first number that no child uses, e.g. "Notes (2)".
		/// Articles and folders share the names, since an article's attachment folder is a
		/// directory too.
		/// </summary>
		public string DetermineUnusedNodeName(string baseName)
		{
			string name = baseName;
			for (int i = 2; FindNodeByName(name, false) != null; i++)
			{
				name = string.Format("{0} ({1})", baseName, i);
			}
			return name;
		}

		/// <summary>
		/// The recycle bin among the children, or null.
		/// </summary>
		public NavigatorTreeNode GetRecycleBinNode()
		{
			foreach (NavigatorTreeNode child in Nodes)
			{
				if (child.IsRecyleBin)
				{
					return child;
				}
			}
			return null;
		}

		public bool IsDescendantOf(NavigatorTreeNode ancestor)
		{
			for (TreeNode node = Parent; node != null; node = node.Parent)
			{
				if (node == ancestor)
				{
					return true;
				}
			}
			return false;
		}

		private void SetIcon()
		{
			int image = ArticleIcon;
			int selectedImage = ArticleSelectedIcon;
			switch (_type)
			{
				case NavigatorTreeNodeType.Library:
					image = selectedImage = LibraryIcon;
					break;
				case NavigatorTreeNodeType.Folder:
					image = FolderIcon;
					selectedImage = FolderSelectedIcon;
					break;
				case NavigatorTreeNodeType.RecycleBin:
					image = selectedImage = Nodes.Count > 0 ? RecycleBinFullIcon : RecycleBinEmptyIcon;
					break;
			}
			if (_isWrong)
			{
				image = selectedImage = FolderWrongIcon;
			}
			ImageIndex = image;
			SelectedImageIndex = selectedImage;
		}

		#endregion

		#region Sorting

		/// <summary>
		/// Orders the children by SortType and SortDirection: the recycle bin first, then the
		/// folders, then the articles.
		/// </summary>
		public void Sort()
		{
			NavigatorTreeNode[] nodes = new NavigatorTreeNode[Nodes.Count];
			Nodes.CopyTo(nodes, 0);
			Array.Sort(nodes, this);
			for (int i = 0; i < nodes.Length; i++)
			{
				if (Nodes[i] != nodes[i])
				{
					nodes[i].Remove();
					Nodes.Insert(i, nodes[i]);
				}
			}
			_isSorted = true;
			_sortedVersion = _sortCriteriaVersion;
		}

		public int Compare(object x, object y)
		{
			NavigatorTreeNode a = (NavigatorTreeNode)x;
			NavigatorTreeNode b = (NavigatorTreeNode)y;
			int result = KindOrder(a) - KindOrder(b);
			if (result != 0)
			{
				return result;
			}
			switch (SortType)
			{
				case SortType.ByDateTime:
					result = DateTime.Compare(a.ModifiedDateTime, b.ModifiedDateTime);
					break;
				case SortType.ByRating:
					result = a.Rating - b.Rating;
					break;
			}
			if (result == 0)
			{
				result = string.Compare(a.Text, b.Text, true);
			}
			return SortDirection == SortDirection.Descending ? -result : result;
		}

		private static int KindOrder(NavigatorTreeNode node)
		{
			return node.IsRecyleBin ? 0 : (node.IsArticle ? 2 : 1);
		}

		#endregion

		#region Finding and Counting

		public NavigatorTreeNode FindNodeByGuid(string guid, bool recursive)
		{
			return FindNode(guid, null, recursive);
		}

		public NavigatorTreeNode FindNodeByGuidAndName(string guid, string name, bool recursive)
		{
			return FindNode(guid, name, recursive);
		}

		/// <summary>
		/// The child named name, ignoring case.
		/// </summary>
		public NavigatorTreeNode FindNodeByName(string name, bool recursive)
		{
			return FindNode(null, name, recursive);
		}

		private NavigatorTreeNode FindNode(string guid, string name, bool recursive)
		{
			foreach (NavigatorTreeNode child in Nodes)
			{
				if ((guid == null || child._guid == guid) && (name == null || string.Compare(child.Text, name, true) == 0))
				{
					return child;
				}
			}
			if (recursive)
			{
				foreach (NavigatorTreeNode child in ContainerChildren())
				{
					NavigatorTreeNode found = child.FindNode(guid, name, true);
					if (found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The node below this one whose Path is fullPath (ignoring case); only the folders on
		/// the way are read.
		/// </summary>
		public NavigatorTreeNode FindNodeByPathW(string fullPath, bool recursive)
		{
			foreach (NavigatorTreeNode child in Nodes)
			{
				string childPath = child.Path;
				if (string.Compare(childPath, fullPath, true) == 0)
				{
					return child;
				}
				if (recursive && !child.IsArticle
					&& fullPath.ToLower().StartsWith(childPath.ToLower() + DirectoryManager.DirectorySeparatorChar))
				{
					try
					{
						child.LoadChildNodes(false, false, true, false);
					}
					catch
					{
						return null;
					}
					return child.FindNodeByPathW(fullPath, true);
				}
			}
			return null;
		}

		/// <summary>
		/// The children that are containers, read from disk first where needed; a container that
		/// cannot be read is skipped.
		/// </summary>
		private ArrayList ContainerChildren()
		{
			ArrayList containers = new ArrayList();
			foreach (NavigatorTreeNode child in Nodes)
			{
				if (!child.IsArticle)
				{
					try
					{
						child.LoadChildNodes(false, false, true, false);
						containers.Add(child);
					}
					catch
					{
					}
				}
			}
			return containers;
		}

		public int CountArticleNode(bool recursive)
		{
			return CountArticleNode(recursive, int.MaxValue);
		}

		/// <summary>
		/// Number of articles, counting stops once stopAt is reached.
		/// </summary>
		public int CountArticleNode(bool recursive, int stopAt)
		{
			int count = 0;
			foreach (NavigatorTreeNode child in Nodes)
			{
				if (child.IsArticle && ++count >= stopAt)
				{
					return count;
				}
			}
			if (recursive)
			{
				foreach (NavigatorTreeNode child in ContainerChildren())
				{
					count += child.CountArticleNode(true, stopAt - count);
					if (count >= stopAt)
					{
						break;
					}
				}
			}
			return count;
		}

		public int CountFolderNode(bool recursive)
		{
			int count = 0;
			foreach (NavigatorTreeNode child in Nodes)
			{
				if (child.IsFolder)
				{
					count++;
				}
			}
			if (recursive)
			{
				foreach (NavigatorTreeNode child in ContainerChildren())
				{
					count += child.CountFolderNode(true);
				}
			}
			return count;
		}

		public void WireNodeCountingEventHandler(EventHandler perNode)
		{
			_nodeCountingHandler = perNode;
		}

		/// <summary>
		/// Calls the counting handler for this node and every node below it.
		/// </summary>
		public void CountNode()
		{
			CountNode(_nodeCountingHandler);
		}

		private void CountNode(EventHandler perNode)
		{
			if (perNode != null)
			{
				perNode(this, EventArgs.Empty);
			}
			foreach (NavigatorTreeNode child in Nodes)
			{
				if (!child.IsArticle)
				{
					try
					{
						child.LoadChildNodes(false, false, true, false);
					}
					catch
					{
						continue;
					}
				}
				child.CountNode(perNode);
			}
		}

		/// <summary>
		/// Bytes on disk: an article with its attachments, or everything under a folder.
		/// </summary>
		public long CalcSize()
		{
			long size = 0;
			foreach (string file in GetFiles())
			{
				size += new FileInfo(file).Length;
			}
			return size;
		}

		/// <summary>
		/// The files of the node: an article's file and attachments, or all files under a
		/// container's directory.
		/// </summary>
		private ArrayList GetFiles()
		{
			ArrayList files = new ArrayList();
			if (IsArticle)
			{
				if (File.Exists(Path))
				{
					files.Add(Path);
				}
				if (Directory.Exists(AttachmentPath))
				{
					files.AddRange(Directory.GetFiles(AttachmentPath, "*", SearchOption.AllDirectories));
				}
			}
			else if (Directory.Exists(Path))
			{
				files.AddRange(Directory.GetFiles(Path, "*", SearchOption.AllDirectories));
			}
			return files;
		}

		#endregion

		#region Searching

		public void WireFindEventHandlers(NodeFindingEventHander status, EventHandler found)
		{
			_findingStatusHandler = status;
			_nodeFoundHandler = found;
		}

		/// <summary>
		/// The articles below this node (as loaded) that hold text in one of the scopes. Each
		/// article searched is reported to the status handler, each one found to the found
		/// handler.
		/// </summary>
		public ArrayList FindNodeBySearchCriteria(string text, SearchOptions options, SearchScopes scopes, ContentSizeOption sizeOption)
		{
			ArrayList found = new ArrayList();
			bool matchCase = (options & SearchOptions.MatchCase) == SearchOptions.MatchCase;
			bool wholeWord = (options & SearchOptions.WholeWord) == SearchOptions.WholeWord;
			FindNodeBySearchCriteria(this, text, matchCase, wholeWord, scopes, sizeOption, found);
			return found;
		}

		private void FindNodeBySearchCriteria(NavigatorTreeNode node, string text, bool matchCase, bool wholeWord,
			SearchScopes scopes, ContentSizeOption sizeOption, ArrayList found)
		{
			foreach (NavigatorTreeNode child in node.Nodes)
			{
				if (!child.IsArticle)
				{
					FindNodeBySearchCriteria(child, text, matchCase, wholeWord, scopes, sizeOption, found);
					continue;
				}
				Raise(_findingStatusHandler, new object[] { child, new StatusChangedEventArgs(child.RelativePath) });
				child._matchesForFind = new ArrayList();
				// The content goes first, so that its matches are kept whatever else matches.
				if (((scopes & SearchScopes.Content) == SearchScopes.Content && child.ContentContains(text, matchCase, wholeWord, sizeOption))
					|| ((scopes & SearchScopes.Title) == SearchScopes.Title && child.TitleContains(text, matchCase, wholeWord))
					|| ((scopes & SearchScopes.Keywords) == SearchScopes.Keywords && child.KeywordsContains(text, matchCase, wholeWord))
					|| ((scopes & SearchScopes.Comments) == SearchScopes.Comments && child.CommentsContains(text, matchCase, wholeWord)))
				{
					found.Add(child);
					Raise(_nodeFoundHandler, new object[] { child, EventArgs.Empty });
				}
			}
		}

		/// <summary>
		/// Calls a handler on the tree's thread when there is one.
		/// </summary>
		private void Raise(Delegate handler, object[] args)
		{
			if (handler == null)
			{
				return;
			}
			if (TreeView != null && TreeView.InvokeRequired)
			{
				TreeView.Invoke(handler, args);
			}
			else
			{
				handler.DynamicInvoke(args);
			}
		}

		private static MatchCollection Matches(string input, string text, bool matchCase, bool wholeWord)
		{
			string pattern = Regex.Escape(text);
			if (wholeWord)
			{
				pattern = @"\b" + pattern + @"\b";
			}
			return Regex.Matches(input == null ? string.Empty : input, pattern, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
		}

		public bool TitleContains(string text, bool matchCase, bool wholeWord)
		{
			return Matches(Text, text, matchCase, wholeWord).Count > 0;
		}

		public bool KeywordsContains(string text, bool matchCase, bool wholeWord)
		{
			return Matches(_keywords, text, matchCase, wholeWord).Count > 0;
		}

		public bool CommentsContains(string text, bool matchCase, bool wholeWord)
		{
			return Matches(_comments, text, matchCase, wholeWord).Count > 0;
		}

		/// <summary>
		/// Searches the article's text (its HTML without the tags). Medium takes articles up to
		/// ContentMediumSize KB, Large the bigger ones; any other option takes all sizes.
		/// MatchesForFind keeps the first match of each text found (the editor highlights all
		/// the hits of each).
		/// </summary>
		public bool ContentContains(string text, bool matchCase, bool wholeWord, ContentSizeOption sizeOption)
		{
			FileInfo file = new FileInfo(Path);
			if (!file.Exists)
			{
				return false;
			}
			long limit = NetNotesOptionSettings.ContentMediumSize * 1024L;
			if ((sizeOption == ContentSizeOption.Medium && file.Length > limit)
				|| (sizeOption == ContentSizeOption.Large && file.Length <= limit))
			{
				return false;
			}
			string content;
			using (StreamReader reader = new StreamReader(file.FullName, Encoding.Default, true))
			{
				content = reader.ReadToEnd();
			}
			content = HttpUtility.HtmlDecode(Regex.Replace(content, "<[^>]*>", " "));
			MatchCollection matches = Matches(content, text, matchCase, wholeWord);
			_matchesForFind = new ArrayList();
			ArrayList texts = new ArrayList();
			foreach (Match match in matches)
			{
				if (!texts.Contains(match.Value))
				{
					texts.Add(match.Value);
					_matchesForFind.Add(match);
				}
			}
			return matches.Count > 0;
		}

		#endregion

		#region Zipping

		public void ZipTo(string zipFile)
		{
			ZipTo(zipFile, null);
		}

		/// <summary>
		/// Writes the node's files (TotalFileNumber of them) into zipFile, named from the node's
		/// containing directory on, and calls perFile after each one (sender = the entry name).
		/// A zip left unfinished is deleted.
		/// </summary>
		public void ZipTo(string zipFile, EventHandler perFile)
		{
			string basePath = IsArticle ? AttachmentPath : Path;
			basePath = basePath.Substring(0, basePath.Length - Text.Length);
			try
			{
				using (FileStream stream = new FileStream(zipFile, FileMode.Create))
				using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create))
				{
					foreach (string file in GetFiles())
					{
						string entryName = file.Substring(basePath.Length).Replace(DirectoryManager.DirectorySeparatorChar, "/");
						using (Stream entry = archive.CreateEntry(entryName).Open())
						using (FileStream source = File.OpenRead(file))
						{
							source.CopyTo(entry);
						}
						if (perFile != null)
						{
							perFile(entryName, EventArgs.Empty);
						}
					}
				}
			}
			catch
			{
				FileManager.Delete(zipFile);
				throw;
			}
		}

		#endregion
	}
}
