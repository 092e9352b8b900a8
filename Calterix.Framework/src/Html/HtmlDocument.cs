using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// An HTML document, parsed by HtmlAgilityPack; adds CleanHtml, which strips the tags and
	/// attributes that a library does not keep.
	/// </summary>
	public class HtmlDocument
	{
		private HtmlAgilityPack.HtmlDocument _document = new HtmlAgilityPack.HtmlDocument();

		public HtmlDocument()
		{
		}

		public HtmlNode DocumentNode
		{
			get { return new HtmlNode(_document.DocumentNode); }
		}

		public void LoadHtml(string html)
		{
			_document.LoadHtml(html);
		}

		/// <summary>
		/// Reads the file, detecting its encoding from the byte order mark.
		/// </summary>
		public void Load(string path)
		{
			_document.Load(path);
		}

		public void Save(string path, Encoding encoding)
		{
			_document.Save(path, encoding);
		}

		/// <summary>
		/// Removes the elements named in tags and the attributes named in attributes. Both are
		/// "|"-separated names such as "script|iframe"; an empty string removes nothing. A removed
		/// element goes with its content, and "!doctype" removes the document type declaration.
		/// </summary>
		public void CleanHtml(string tags, string attributes)
		{
			CleanHtml(_document.DocumentNode, tags, attributes);
		}

		internal static void CleanHtml(HtmlAgilityPack.HtmlNode root, string tags, string attributes)
		{
			string[] tagNames = SplitNames(tags);
			string[] attributeNames = SplitNames(attributes);
			foreach (HtmlAgilityPack.HtmlNode node in new System.Collections.Generic.List<HtmlAgilityPack.HtmlNode>(root.Descendants()))
			{
				if (node.NodeType == HtmlAgilityPack.HtmlNodeType.Element)
				{
					if (Array.IndexOf(tagNames, node.Name.ToLower()) >= 0)
					{
						node.Remove();
						continue;
					}
					foreach (string attributeName in attributeNames)
					{
						node.Attributes.Remove(attributeName);
					}
				}
				else if (node.NodeType == HtmlAgilityPack.HtmlNodeType.Comment
					&& Array.IndexOf(tagNames, "!doctype") >= 0
					&& Regex.IsMatch(node.OuterHtml, "^<!doctype", RegexOptions.IgnoreCase))
				{
					node.Remove();
				}
			}
		}

		private static string[] SplitNames(string names)
		{
			if (names == null || names.Trim().Length == 0)
			{
				return new string[0];
			}
			string[] parts = names.ToLower().Split('|');
			for (int i = 0; i < parts.Length; i++)
			{
				parts[i] = parts[i].Trim();
			}
			return parts;
		}
	}
}
