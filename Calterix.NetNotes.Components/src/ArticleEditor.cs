using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Web;
using Calterix.Framework.Html;
using Calterix.Framework.IO;
using Calterix.Framework.Resources;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// The editor of an article. An article is an HTML file beside its attachment folder
	/// ("Note.htm" and "Note\"); in the file an attachment is an image or link whose name holds the
	/// qualifier ("CalterixNetNotes-guid") and whose address is "Note/file", relative to the
	/// article's folder. Edit mode is the editor's design mode; view mode only shows the article.
	/// </summary>
	public class ArticleEditor : WinHtmlEditor
	{
		public ArticleEditor()
		{
		}

		/// <summary>
		/// Edit mode: the article can be changed. Leaving it does not save.
		/// </summary>
		public bool IsEditMode
		{
			get { return IsDesignMode; }
			set { IsDesignMode = value; }
		}

		/// <summary>
		/// Shows the article file. Its attachments' relative addresses resolve against the file's
		/// folder, so they point into its attachment folder.
		/// </summary>
		public void LoadHtmlFile(string articlePath, string qualifier)
		{
			LoadHtmlFile(articlePath);
		}

		public void ShiftToEditMode(string qualifier)
		{
			IsEditMode = true;
		}

		/// <summary>
		/// Leaves edit mode, saving the changes as Save does, or dropping them.
		/// </summary>
		public void ShiftToViewMode(NavigatorTreeNode article, bool saveChanges, string tags, string attributes, string qualifier)
		{
			if (saveChanges)
			{
				Save(article, true, tags, attributes, qualifier);
			}
			else
			{
				DiscardChange();
			}
			IsEditMode = false;
		}

		/// <summary>
		/// Writes the article to its file when it has changes (always when forced): the named
		/// tags and attributes removed, the attachments kept in its attachment folder and listed
		/// in article.Attachments.
		/// </summary>
		public void Save(NavigatorTreeNode article, bool force, string tags, string attributes, string qualifier)
		{
			if (force || IsDirty)
			{
				WriteArticle(article, tags, attributes, qualifier, false, null, null);
			}
		}

		/// <summary>
		/// Writes the article under the node's path (a renamed or new article), its attachments
		/// copied into the node's attachment folder. Returns false when it could not be written.
		/// </summary>
		public bool SaveAs(NavigatorTreeNode article, string tags, string attributes, string qualifier, StatusChangedEventHander status, ArticleEditorStatusStatusChangedEventHander progress)
		{
			try
			{
				WriteArticle(article, tags, attributes, qualifier, false, status, progress);
				return true;
			}
			catch (Exception ex)
			{
				Report(status, progress, ex.Message, 0, 0);
				return false;
			}
		}

		/// <summary>
		/// Writes a page shown from text (a new or imported article): every image, and every link
		/// marked with the qualifier, is downloaded into the attachment folder and becomes an
		/// attachment. Returns false when the article could not be written.
		/// </summary>
		public bool SaveAsInDesignMode(NavigatorTreeNode article, string tags, string attributes, string qualifier, StatusChangedEventHander status, ArticleEditorStatusStatusChangedEventHander progress)
		{
			try
			{
				WriteArticle(article, tags, attributes, qualifier, true, status, progress);
				return true;
			}
			catch (Exception ex)
			{
				Report(status, progress, ex.Message, 0, 0);
				return false;
			}
		}

		/// <summary>
		/// Rewrites the document's attachments to "Article/file" in the article's attachment
		/// folder (copying or downloading the files that are not there yet), brings
		/// article.Attachments in line (attachments no longer in the article are removed with their
		/// files), and writes the file. With download, unmarked images and marked links are made
		/// attachments too.
		/// </summary>
		private void WriteArticle(NavigatorTreeNode article, string tags, string attributes, string qualifier, bool download, StatusChangedEventHander status, ArticleEditorStatusStatusChangedEventHander progress)
		{
			HtmlDocument html = CreateHtmlDocument();
			html.CleanHtml(tags, attributes);
			string attachmentPath = article.AttachmentPath;
			ArrayList names = new ArrayList();
			ArrayList elements = new ArrayList();
			AddNodes(elements, html.DocumentNode.SelectNodes("//img | //input[@type='image']"));
			int images = elements.Count;
			AddNodes(elements, html.DocumentNode.SelectNodes("//a"));
			for (int i = 0; i < elements.Count; i++)
			{
				HtmlNode element = (HtmlNode)elements[i];
				bool image = i < images;
				string attribute = image ? "src" : "href";
				string name = element.GetAttributeValue("name", "");
				string address = element.GetAttributeValue(attribute, "");
				bool marked = name.IndexOf(qualifier) >= 0;
				if (address.Length == 0 || !(marked || (download && image)))
				{
					continue;
				}
				Report(status, progress, address, i + 1, elements.Count);
				string fileName = StoreAttachment(ResolveAddress(address), attachmentPath);
				if (fileName == null)
				{
					if (marked)
					{
						names.Add(name);
					}
					continue;
				}
				if (!marked)
				{
					name = qualifier + "-" + Guid.NewGuid().ToString();
				}
				string uri = article.Text + "/" + fileName;
				element.SetAttributeValue(attribute, uri);
				element.SetAttributeValue("name", name);
				RegisterAttachment(article, name, uri, image ? AttachmentType.Image : AttachmentType.Link);
				names.Add(name);
			}
			RemoveAttachmentsNotIn(article, names);
			if (DirectoryManager.Exists(attachmentPath) && DirectoryManager.GetFiles(attachmentPath, false).Length == 0)
			{
				DirectoryManager.Delete(attachmentPath, true);
			}
			WriteDocument(html, article.Path);
			Report(status, progress, article.Text, 0, 0);
		}

		private static void AddNodes(ArrayList elements, HtmlNodeCollection nodes)
		{
			if (nodes != null)
			{
				foreach (HtmlNode node in nodes)
				{
					elements.Add(node);
				}
			}
		}

		/// <summary>
		/// The address as the document resolves it: relative ones against the article's folder.
		/// </summary>
		private string ResolveAddress(string address)
		{
			if (address.IndexOf(':') > 1 || Url.Length == 0)
			{
				return address;
			}
			return Path.Combine(Path.GetDirectoryName(Url), address.Replace("/", DirectoryManager.DirectorySeparatorChar));
		}

		/// <summary>
		/// The local path of a "file:" address or a path; null for a web address.
		/// </summary>
		private static string LocalPath(string address)
		{
			if (address.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
			{
				string path = HttpUtility.UrlDecode(address.Substring(5).TrimStart('/'));
				if (Path.DirectorySeparatorChar == '/')
				{
					path = "/" + path;
				}
				return path.Replace("/", DirectoryManager.DirectorySeparatorChar);
			}
			return address.IndexOf("://") > 0 ? null : address;
		}

		/// <summary>
		/// Puts the file at the address into the attachment folder (a file already there stays,
		/// another one of the same name is not overwritten) and returns its name there; null when
		/// it could not be had.
		/// </summary>
		private static string StoreAttachment(string address, string attachmentPath)
		{
			try
			{
				string source = LocalPath(address);
				string fileName = HttpUtility.UrlDecode(address.Substring(address.Replace('\\', '/').LastIndexOf('/') + 1));
				int query = fileName.IndexOfAny(new char[] { '?', '#' });
				if (query >= 0)
				{
					fileName = fileName.Substring(0, query);
				}
				if (fileName.Length == 0 || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				{
					fileName = Guid.NewGuid().ToString() + Path.GetExtension(fileName);
				}
				DirectoryManager.Create(attachmentPath, false);
				if (source != null && string.Compare(Path.GetFullPath(Path.GetDirectoryName(source)), Path.GetFullPath(attachmentPath), true) == 0 && FileManager.Exists(source))
				{
					return Path.GetFileName(source);
				}
				if (FileManager.Exists(Path.Combine(attachmentPath, fileName)))
				{
					fileName = string.Format("{0}-{1}", Guid.NewGuid().ToString(), fileName);
				}
				string target = Path.Combine(attachmentPath, fileName);
				if (source != null)
				{
					if (!FileManager.Exists(source))
					{
						return null;
					}
					FileManager.Copy(source, target);
				}
				else
				{
					using (WebClient client = new WebClient())
					{
						client.DownloadFile(address, target);
					}
				}
				return fileName;
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static void RegisterAttachment(NavigatorTreeNode article, string name, string uri, AttachmentType type)
		{
			foreach (Attachment attachment in article.Attachments)
			{
				if (attachment.Name == name)
				{
					attachment.Uri = uri;
					return;
				}
			}
			article.Attachments.Add(new Attachment(name, uri, type));
		}

		/// <summary>
		/// Removes the attachments the article no longer holds, and their files when they lie in
		/// its own attachment folder.
		/// </summary>
		private static void RemoveAttachmentsNotIn(NavigatorTreeNode article, ArrayList names)
		{
			ArrayList unused = new ArrayList();
			foreach (Attachment attachment in article.Attachments)
			{
				if (!names.Contains(attachment.Name))
				{
					unused.Add(attachment);
				}
			}
			foreach (Attachment attachment in unused)
			{
				article.Attachments.Remove(attachment);
				if (attachment.Uri != null && attachment.Uri.StartsWith(article.Text + "/"))
				{
					string file = Path.Combine(article.AttachmentPath, attachment.Uri.Substring(article.Text.Length + 1));
					if (FileManager.Exists(file))
					{
						FileManager.Delete(file);
					}
				}
			}
		}

		private void Report(StatusChangedEventHander status, ArticleEditorStatusStatusChangedEventHander progress, string message, int done, int total)
		{
			if (status != null)
			{
				status(this, new StatusChangedEventArgs(message));
			}
			if (progress != null)
			{
				progress(this, new ArticleEditorStatusChangedEventArgs(message, done, total));
			}
		}
	}
}
