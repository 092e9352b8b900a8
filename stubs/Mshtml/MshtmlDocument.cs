// Stand-in for MSHTML, Internet Explorer's HTML engine, which WinHtmlEditor hosts on Windows:
// the document in design mode (editing) or browse mode. It holds the document parsed by
// HtmlAgilityPack, keeps the selection as a stretch of the body's text, and applies the editing
// commands (execCommand) to the parsed document. MshtmlView shows it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Calterix.Framework.Html;
using Agility = HtmlAgilityPack;

namespace Mshtml
{
	/// <summary>
	/// A piece of the body's text: a text node, a line break (one "\n"), or, with no text, a block
	/// boundary (Prefix: the list marker a display shows there).
	/// </summary>
	internal class TextRun
	{
		public Agility.HtmlNode Node;
		public int Start;
		public string Text = "";
		public bool IsBreak;
		public bool IsBlock;
		public bool IsPre;
		public string Prefix;

		public int End
		{
			get { return Start + Text.Length; }
		}
	}

	internal class MshtmlDocument : IHTMLDocument2, IHTMLDocument4
	{
		private static readonly string[] BlockTags = { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "ul", "ol", "table", "tr", "blockquote", "pre", "hr", "center", "dl", "dt", "dd", "form", "address" };
		private static readonly int[] FontSizePoints = { 8, 10, 12, 14, 18, 24, 36 };

		private Agility.HtmlDocument _dom = new Agility.HtmlDocument();
		private string _url = "";
		private List<TextRun> _runs;
		private string _text;
		private int _selectionStart = 0;
		private int _selectionEnd = 0;
		private Stack<object[]> _undo = new Stack<object[]>();
		private Stack<object[]> _redo = new Stack<object[]>();
		// The HTML last parsed and the commands (ExecCommand) applied to it since, or null once
		// the document has changed otherwise: Undo replays them rather than each command keeping
		// the whole document.
		private string _parsed;
		private List<object[]> _commands;
		internal Control Owner;
		internal Font DefaultFont = new Font("Arial", 10f);

		/// <summary>
		/// Raised after each change of the document's content.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Raised after the selection was set by a command (find, select).
		/// </summary>
		public event EventHandler SelectionChanged;

		public MshtmlDocument(string html, string url)
		{
			_url = url == null ? "" : url;
			Parse(html);
		}

		public string Url
		{
			get { return _url; }
		}

		public string OuterHtml
		{
			get { return _dom.DocumentNode.OuterHtml; }
		}

		public int SelectionStart
		{
			get { return _selectionStart; }
		}

		public int SelectionEnd
		{
			get { return _selectionEnd; }
		}

		public bool CanUndo
		{
			get { return _undo.Count > 0; }
		}

		public bool CanRedo
		{
			get { return _redo.Count > 0; }
		}

		/// <summary>
		/// The body's text: the text nodes (white space collapsed outside pre) and "\n" per line
		/// break.
		/// </summary>
		public string Text
		{
			get
			{
				BuildRuns();
				return _text;
			}
		}

		internal List<TextRun> Runs
		{
			get
			{
				BuildRuns();
				return _runs;
			}
		}

		/// <summary>
		/// Like MSHTML, every document has html and body elements.
		/// </summary>
		private void Parse(string html)
		{
			_dom = new Agility.HtmlDocument();
			_dom.OptionWriteEmptyNodes = false;
			_dom.LoadHtml(html == null ? "" : html);
			_parsed = html;
			_commands = new List<object[]>();
			Agility.HtmlNode root = _dom.DocumentNode.SelectSingleNode("//html");
			if (root == null)
			{
				root = _dom.CreateElement("html");
				foreach (Agility.HtmlNode child in new List<Agility.HtmlNode>(_dom.DocumentNode.ChildNodes))
				{
					if (child.NodeType != Agility.HtmlNodeType.Comment)
					{
						child.Remove();
						root.AppendChild(child);
					}
				}
				_dom.DocumentNode.AppendChild(root);
			}
			if (Body == null)
			{
				Agility.HtmlNode body = _dom.CreateElement("body");
				foreach (Agility.HtmlNode child in new List<Agility.HtmlNode>(root.ChildNodes))
				{
					if (child.Name != "head")
					{
						child.Remove();
						body.AppendChild(child);
					}
				}
				root.AppendChild(body);
			}
			Invalidate();
		}

		internal Agility.HtmlNode Body
		{
			get { return _dom.DocumentNode.SelectSingleNode("//body"); }
		}

		internal void Invalidate()
		{
			_runs = null;
		}

		private void BuildRuns()
		{
			if (_runs != null)
			{
				return;
			}
			_runs = new List<TextRun>();
			StringBuilder text = new StringBuilder();
			Walk(Body, text, false);
			_text = text.ToString();
		}

		private void Walk(Agility.HtmlNode node, StringBuilder text, bool pre)
		{
			foreach (Agility.HtmlNode child in node.ChildNodes)
			{
				if (child.NodeType == Agility.HtmlNodeType.Text)
				{
					TextRun run = new TextRun();
					run.Node = child;
					run.Start = text.Length;
					run.IsPre = pre;
					run.Text = Agility.HtmlEntity.DeEntitize(((Agility.HtmlTextNode)child).Text);
					if (!pre)
					{
						run.Text = System.Text.RegularExpressions.Regex.Replace(run.Text, @"\s+", " ");
					}
					text.Append(run.Text);
					_runs.Add(run);
				}
				else if (child.NodeType == Agility.HtmlNodeType.Element)
				{
					string name = child.Name;
					if (name == "script" || name == "style" || name == "noscript" || name == "head" || name == "title")
					{
						continue;
					}
					if (name == "br")
					{
						TextRun run = new TextRun();
						run.Node = child;
						run.Start = text.Length;
						run.Text = "\n";
						run.IsBreak = true;
						text.Append("\n");
						_runs.Add(run);
						continue;
					}
					bool block = Array.IndexOf(BlockTags, name) >= 0;
					if (block)
					{
						TextRun boundary = new TextRun();
						boundary.Node = child;
						boundary.Start = text.Length;
						boundary.IsBlock = true;
						if (name == "li")
						{
							boundary.Prefix = ListMarker(child);
						}
						_runs.Add(boundary);
					}
					Walk(child, text, pre || name == "pre" || name == "textarea");
					if (block)
					{
						TextRun boundary = new TextRun();
						boundary.Start = text.Length;
						boundary.IsBlock = true;
						_runs.Add(boundary);
					}
				}
			}
		}

		private static string ListMarker(Agility.HtmlNode item)
		{
			if (item.ParentNode != null && item.ParentNode.Name == "ol")
			{
				int number = 1;
				foreach (Agility.HtmlNode sibling in item.ParentNode.ChildNodes)
				{
					if (sibling == item)
					{
						break;
					}
					if (sibling.Name == "li")
					{
						number++;
					}
				}
				return number + ". ";
			}
			return "\u2022 ";
		}

		#region Selection

		public void SetSelection(int start, int end)
		{
			int length = Text.Length;
			start = Math.Max(0, Math.Min(start, length));
			end = Math.Max(start, Math.Min(end, length));
			_selectionStart = start;
			_selectionEnd = end;
		}

		internal void Select(int start, int end)
		{
			SetSelection(start, end);
			if (SelectionChanged != null)
			{
				SelectionChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The element that holds the text at the offset (the body when there is none).
		/// </summary>
		internal Agility.HtmlNode ElementAt(int offset)
		{
			foreach (TextRun run in Runs)
			{
				if (!run.IsBlock && offset >= run.Start && offset < run.End)
				{
					return run.Node.ParentNode;
				}
			}
			return Body;
		}

		#endregion

		#region Finding

		/// <summary>
		/// Finds text between start and end (forward) or the last hit before end (backward); flags
		/// 2: whole word, 4: match case. Returns the offset or -1.
		/// </summary>
		internal int FindText(string what, int start, int end, bool backward, int flags)
		{
			if (what == null || what.Length == 0)
			{
				return -1;
			}
			string text = Text;
			StringComparison comparison = (flags & 4) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			int index = backward ? text.LastIndexOf(what, Math.Max(0, end - 1), Math.Max(0, end - start), comparison) : text.IndexOf(what, start, end - start, comparison);
			while (index >= 0)
			{
				if (end - index < what.Length)
				{
					index = -1;
					break;
				}
				if ((flags & 2) == 0 || IsWholeWord(text, index, what.Length))
				{
					return index;
				}
				index = backward
					? (index - 1 < start ? -1 : text.LastIndexOf(what, index - 1, index - start, comparison))
					: (index + 1 >= end ? -1 : text.IndexOf(what, index + 1, end - index - 1, comparison));
			}
			return -1;
		}

		private static bool IsWholeWord(string text, int index, int length)
		{
			bool before = index == 0 || !char.IsLetterOrDigit(text[index - 1]);
			bool after = index + length >= text.Length || !char.IsLetterOrDigit(text[index + length]);
			return before && after;
		}

		#endregion

		#region Text editing

		/// <summary>
		/// Keeps the document and the selection so Undo can go back to them.
		/// </summary>
		internal void RecordUndo()
		{
			_commands = null;
			_undo.Push(new object[] { OuterHtml, _selectionStart, _selectionEnd });
			_redo.Clear();
		}

		internal void Undo()
		{
			Restore(_undo, _redo);
		}

		internal void Redo()
		{
			Restore(_redo, _undo);
		}

		private void Restore(Stack<object[]> from, Stack<object[]> to)
		{
			if (from.Count == 0)
			{
				return;
			}
			to.Push(new object[] { OuterHtml, _selectionStart, _selectionEnd });
			object[] state = from.Pop();
			Parse(state[0] != null ? (string)state[0] : Replay((string)state[3], (List<object[]>)state[5], (int)state[4]));
			SetSelection((int)state[1], (int)state[2]);
			OnChanged();
		}

		/// <summary>
		/// The HTML that the first count of the commands made of the parsed HTML.
		/// </summary>
		private string Replay(string parsed, List<object[]> commands, int count)
		{
			MshtmlDocument copy = new MshtmlDocument(parsed, _url);
			copy.DefaultFont = DefaultFont;
			for (int i = 0; i < count; i++)
			{
				copy.ExecCommand((string)commands[i][0], commands[i][1], (int)commands[i][2], (int)commands[i][3]);
			}
			return copy.OuterHtml;
		}

		internal void Touch()
		{
			Invalidate();
			OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Splits the text node at the offset, so a run starts there (the runs are kept: the two
		/// nodes give the two runs a new walk would give).
		/// </summary>
		private void SplitAt(int offset)
		{
			List<TextRun> runs = Runs;
			for (int i = 0; i < runs.Count; i++)
			{
				TextRun run = runs[i];
				if (!run.IsBlock && !run.IsBreak && offset > run.Start && offset < run.End)
				{
					int at = offset - run.Start;
					TextRun rest = new TextRun();
					rest.Start = offset;
					rest.IsPre = run.IsPre;
					rest.Text = run.Text.Substring(at);
					rest.Node = _dom.CreateTextNode(Encode(rest.Text));
					run.Text = run.Text.Substring(0, at);
					SetText(run.Node, run.Text);
					run.Node.ParentNode.InsertAfter(rest.Node, run.Node);
					runs.Insert(i + 1, rest);
					return;
				}
			}
		}

		private static void SetText(Agility.HtmlNode node, string text)
		{
			((Agility.HtmlTextNode)node).Text = Encode(text);
		}

		private static string Encode(string text)
		{
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\u00a0", "&nbsp;");
		}

		/// <summary>
		/// The text nodes and line breaks wholly inside start..end, after splitting at both ends.
		/// </summary>
		private List<TextRun> RunsIn(int start, int end)
		{
			SplitAt(start);
			SplitAt(end);
			List<TextRun> runs = new List<TextRun>();
			foreach (TextRun run in Runs)
			{
				if (!run.IsBlock && run.Text.Length > 0 && run.Start >= start && run.End <= end)
				{
					runs.Add(run);
				}
			}
			return runs;
		}

		/// <summary>
		/// Replaces start..end with text ("\n" gives a line break). The text takes the formatting
		/// of the first replaced piece, or of the text before it.
		/// </summary>
		internal void ReplaceText(int start, int end, string text)
		{
			List<TextRun> runs = RunsIn(start, end);
			string[] lines = text.Split('\n');
			Agility.HtmlNode anchor = null;
			foreach (TextRun run in runs)
			{
				if (anchor == null && !run.IsBreak)
				{
					anchor = run.Node;
					SetText(anchor, lines[0]);
				}
				else
				{
					run.Node.Remove();
				}
			}
			Invalidate();
			if (anchor == null)
			{
				anchor = InsertTextNode(start, lines[0]);
			}
			for (int i = 1; i < lines.Length; i++)
			{
				Agility.HtmlNode lineBreak = _dom.CreateElement("br");
				anchor.ParentNode.InsertAfter(lineBreak, anchor);
				anchor = _dom.CreateTextNode(Encode(lines[i]));
				lineBreak.ParentNode.InsertAfter(anchor, lineBreak);
			}
			// InsertTextNode read the runs before the new node was there.
			Invalidate();
			SetSelection(start + text.Length, start + text.Length);
			OnChanged();
		}

		/// <summary>
		/// Puts text at the offset: into the text node that ends or starts there, or as a new node
		/// before the piece that starts there (at the end of the body when there is none).
		/// </summary>
		private Agility.HtmlNode InsertTextNode(int offset, string text)
		{
			TextRun after = null;
			foreach (TextRun run in Runs)
			{
				if (run.IsBlock)
				{
					continue;
				}
				if (!run.IsBreak && run.End == offset)
				{
					SetText(run.Node, run.Text + text);
					return run.Node;
				}
				if (run.Start == offset && after == null)
				{
					after = run;
				}
			}
			if (after != null && !after.IsBreak)
			{
				SetText(after.Node, text + after.Text);
				return after.Node;
			}
			Agility.HtmlNode node = _dom.CreateTextNode(Encode(text));
			if (after != null)
			{
				after.Node.ParentNode.InsertBefore(node, after.Node);
			}
			else
			{
				Body.AppendChild(node);
			}
			return node;
		}

		#endregion

		#region Formatting commands

		/// <summary>
		/// Applies an editing command to start..end, as MSHTML's execCommand does: Bold, Italic,
		/// Underline (toggles), ForeColor, BackColor ("#RRGGBB"), FontName, FontSize (1 to 7),
		/// JustifyLeft/Center/Right, InsertUnorderedList and InsertOrderedList (toggles).
		/// </summary>
		internal bool ExecCommand(string command, object value, int start, int end)
		{
			string name = command.ToLower();
			if ((name == "fontname" || name == "fontsize") && HasFont(start, end, name == "fontname", Convert.ToString(value)))
			{
				// The text already has that font: the document stays as it is, but for the text
				// nodes split at start and end, which a replay splits likewise.
				if (_commands != null)
				{
					_commands.Add(new object[] { command, value, start, end });
				}
				return true;
			}
			if (_commands == null)
			{
				// The document as it is becomes the HTML that this and the next commands' Undo
				// replays from.
				Parse(OuterHtml);
			}
			_undo.Push(new object[] { null, _selectionStart, _selectionEnd, _parsed, _commands.Count, _commands });
			_redo.Clear();
			switch (name)
			{
				case "bold":
					Toggle(start, end, "b", "strong", "font-weight", "bold", "normal");
					break;
				case "italic":
					Toggle(start, end, "i", "em", "font-style", "italic", "normal");
					break;
				case "underline":
					Toggle(start, end, "u", "ins", "text-decoration", "underline", "none");
					break;
				case "forecolor":
					Wrap(start, end, "font", "color", ColorText(value));
					break;
				case "backcolor":
					Wrap(start, end, "font", "style", "background-color: " + ColorText(value));
					break;
				case "fontname":
					Wrap(start, end, "font", "face", Convert.ToString(value));
					break;
				case "fontsize":
					Wrap(start, end, "font", "size", Convert.ToString(value));
					break;
				case "justifyleft":
					Align(start, end, "left");
					break;
				case "justifycenter":
					Align(start, end, "center");
					break;
				case "justifyright":
					Align(start, end, "right");
					break;
				case "insertunorderedlist":
					MakeList(start, end, "ul");
					break;
				case "insertorderedlist":
					MakeList(start, end, "ol");
					break;
				default:
					_undo.Pop();
					return false;
			}
			_commands.Add(new object[] { command, value, start, end });
			// A font element put around a text node leaves the runs as they are.
			if (name != "forecolor" && name != "backcolor" && name != "fontname" && name != "fontsize")
			{
				Invalidate();
			}
			OnChanged();
			return true;
		}

		private bool HasFont(int start, int end, bool fontName, string value)
		{
			foreach (TextRun run in RunsIn(start, end))
			{
				if (fontName ? string.Compare(FontFace(run.Node), value, true) != 0 : FontSize(run.Node).ToString() != value)
				{
					return false;
				}
			}
			return true;
		}

		private static string ColorText(object value)
		{
			if (value is Color)
			{
				Color color = (Color)value;
				return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
			}
			return Convert.ToString(value);
		}

		/// <summary>
		/// Bold, italic and underline: when all of the text has the format it is taken away (the
		/// element the command made is removed, or a style turns it off), else the rest gets it.
		/// </summary>
		private void Toggle(int start, int end, string tag, string otherTag, string styleName, string on, string off)
		{
			List<TextRun> runs = RunsIn(start, end);
			bool all = runs.Count > 0;
			foreach (TextRun run in runs)
			{
				all = all && HasFormat(run.Node, tag, otherTag, styleName, on);
			}
			foreach (TextRun run in runs)
			{
				Agility.HtmlNode parent = run.Node.ParentNode;
				if (all)
				{
					if ((parent.Name == tag || parent.Name == otherTag) && parent.ChildNodes.Count == 1)
					{
						parent.ParentNode.ReplaceChild(run.Node.CloneNode(true), parent);
					}
					else
					{
						WrapNode(run.Node, "span").SetAttributeValue("style", styleName + ": " + off);
					}
				}
				else if (!HasFormat(run.Node, tag, otherTag, styleName, on))
				{
					WrapNode(run.Node, tag);
				}
			}
		}

		/// <summary>
		/// Gives the text an attribute: on the element around it when that is of the kind and
		/// holds only this text, else on a new element around it.
		/// </summary>
		private void Wrap(int start, int end, string tag, string attribute, string value)
		{
			foreach (TextRun run in RunsIn(start, end))
			{
				Agility.HtmlNode parent = run.Node.ParentNode;
				if (!(parent.Name == tag && parent.ChildNodes.Count == 1))
				{
					parent = WrapNode(run.Node, tag);
				}
				parent.SetAttributeValue(attribute, value);
			}
		}

		private Agility.HtmlNode WrapNode(Agility.HtmlNode node, string tag)
		{
			Agility.HtmlNode element = _dom.CreateElement(tag);
			node.ParentNode.ReplaceChild(element, node);
			element.AppendChild(node);
			return element;
		}

		/// <summary>
		/// Sets the alignment of the blocks that hold the text. Text lying directly in the body
		/// is put in a div first.
		/// </summary>
		private void Align(int start, int end, string align)
		{
			foreach (Agility.HtmlNode block in Blocks(start, end))
			{
				block.SetAttributeValue("align", align);
			}
		}

		/// <summary>
		/// Turns the blocks that hold the text into the items of a list, or, when they already
		/// are items of such a list, the list back into blocks.
		/// </summary>
		private void MakeList(int start, int end, string listTag)
		{
			List<Agility.HtmlNode> blocks = Blocks(start, end);
			if (blocks.Count == 0)
			{
				return;
			}
			Agility.HtmlNode list = blocks[0].Name == "li" ? blocks[0].ParentNode : null;
			if (list != null && list.Name == listTag)
			{
				foreach (Agility.HtmlNode item in new List<Agility.HtmlNode>(list.ChildNodes))
				{
					if (item.Name == "li")
					{
						item.Name = "div";
					}
					item.Remove();
					list.ParentNode.InsertBefore(item, list);
				}
				list.Remove();
				return;
			}
			if (list != null && (list.Name == "ul" || list.Name == "ol"))
			{
				list.Name = listTag;
				return;
			}
			list = _dom.CreateElement(listTag);
			blocks[0].ParentNode.InsertBefore(list, blocks[0]);
			foreach (Agility.HtmlNode block in blocks)
			{
				block.Remove();
				if (block.Name != "div" && block.Name != "p")
				{
					Agility.HtmlNode item = _dom.CreateElement("li");
					item.AppendChild(block);
					list.AppendChild(item);
				}
				else
				{
					block.Name = "li";
					list.AppendChild(block);
				}
			}
		}

		/// <summary>
		/// The nearest block elements around the text of start..end (at the caret's run when the
		/// range is empty); text lying directly in the body is moved into a new div.
		/// </summary>
		private List<Agility.HtmlNode> Blocks(int start, int end)
		{
			List<Agility.HtmlNode> blocks = new List<Agility.HtmlNode>();
			List<Agility.HtmlNode> loose = new List<Agility.HtmlNode>();
			foreach (TextRun run in Runs)
			{
				bool inside = !run.IsBlock && (start == end ? run.Start <= start && start <= run.End : run.Start < end && run.End > start);
				if (!inside)
				{
					continue;
				}
				Agility.HtmlNode block = BlockOf(run.Node);
				if (block == null)
				{
					Agility.HtmlNode top = run.Node;
					while (top.ParentNode != Body)
					{
						top = top.ParentNode;
					}
					if (!loose.Contains(top))
					{
						loose.Add(top);
					}
				}
				else if (!blocks.Contains(block))
				{
					blocks.Add(block);
				}
			}
			if (loose.Count > 0)
			{
				Agility.HtmlNode div = _dom.CreateElement("div");
				Body.InsertBefore(div, loose[0]);
				int first = Body.ChildNodes.IndexOf(loose[0]);
				int last = Body.ChildNodes.IndexOf(loose[loose.Count - 1]);
				for (int i = first; i <= last; i++)
				{
					Agility.HtmlNode node = Body.ChildNodes[first];
					node.Remove();
					div.AppendChild(node);
				}
				blocks.Insert(0, div);
				Invalidate();
			}
			return blocks;
		}

		private static Agility.HtmlNode BlockOf(Agility.HtmlNode node)
		{
			for (Agility.HtmlNode parent = node.ParentNode; parent != null && parent.Name != "body"; parent = parent.ParentNode)
			{
				if (Array.IndexOf(BlockTags, parent.Name) >= 0 && parent.Name != "ul" && parent.Name != "ol" && parent.Name != "table" && parent.Name != "tr")
				{
					return parent;
				}
			}
			return null;
		}

		#endregion

		#region Format of the text

		private static string StyleValue(Agility.HtmlNode node, string name)
		{
			foreach (string declaration in node.GetAttributeValue("style", "").Split(';'))
			{
				int colon = declaration.IndexOf(':');
				if (colon > 0 && declaration.Substring(0, colon).Trim().ToLower() == name)
				{
					return declaration.Substring(colon + 1).Trim().ToLower();
				}
			}
			return null;
		}

		/// <summary>
		/// Whether the nearest element that decides the format gives it: a style value, or a tag
		/// (headings and table headers are bold).
		/// </summary>
		internal static bool HasFormat(Agility.HtmlNode node, string tag, string otherTag, string styleName, string on)
		{
			for (Agility.HtmlNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
			{
				string style = StyleValue(parent, styleName);
				if (style != null)
				{
					return style.IndexOf(on) >= 0 || (on == "bold" && (style == "700" || style == "800" || style == "900"));
				}
				if (parent.Name == tag || parent.Name == otherTag)
				{
					return true;
				}
				if (on == "bold" && (parent.Name == "th" || (parent.Name.Length == 2 && parent.Name[0] == 'h' && char.IsDigit(parent.Name[1]))))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The nearest value of a font attribute or style of the elements around the node.
		/// </summary>
		internal static string Inherited(Agility.HtmlNode node, string attribute, string styleName)
		{
			for (Agility.HtmlNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
			{
				string style = styleName == null ? null : StyleValue(parent, styleName);
				if (style != null)
				{
					return style;
				}
				if (attribute != null && (parent.Name == "font" || attribute == "align") && parent.Attributes[attribute] != null)
				{
					return parent.Attributes[attribute].Value;
				}
			}
			return null;
		}

		internal string FontFace(Agility.HtmlNode node)
		{
			string face = Inherited(node, "face", "font-family");
			return face == null ? DefaultFont.Name : face.Split(',')[0].Trim().Trim('\'', '"');
		}

		/// <summary>
		/// The HTML font size, 1 to 7 (3 when none is set).
		/// </summary>
		internal int FontSize(Agility.HtmlNode node)
		{
			string size = Inherited(node, "size", null);
			int value;
			if (size != null && int.TryParse(size.Trim(), out value))
			{
				return size.Trim().StartsWith("+") || size.Trim().StartsWith("-") ? Math.Max(1, Math.Min(7, 3 + value)) : Math.Max(1, Math.Min(7, value));
			}
			return 3;
		}

		internal float FontPoints(Agility.HtmlNode node)
		{
			string size = Inherited(node, "size", null);
			return size == null ? DefaultFont.Size : FontSizePoints[FontSize(node) - 1];
		}

		internal Color ColorOf(Agility.HtmlNode node, string attribute, string styleName)
		{
			string value = Inherited(node, attribute, styleName);
			if (value == null)
			{
				return Color.Empty;
			}
			try
			{
				return ColorTranslator.FromHtml(value);
			}
			catch
			{
				return Color.Empty;
			}
		}

		internal FontStyle StyleOf(Agility.HtmlNode node)
		{
			FontStyle style = FontStyle.Regular;
			if (HasFormat(node, "b", "strong", "font-weight", "bold"))
			{
				style |= FontStyle.Bold;
			}
			if (HasFormat(node, "i", "em", "font-style", "italic"))
			{
				style |= FontStyle.Italic;
			}
			if (HasFormat(node, "u", "ins", "text-decoration", "underline"))
			{
				style |= FontStyle.Underline;
			}
			return style;
		}

		/// <summary>
		/// The text runs a selection covers; the run at the caret when it is empty.
		/// </summary>
		internal List<TextRun> SelectedRuns()
		{
			List<TextRun> runs = new List<TextRun>();
			foreach (TextRun run in Runs)
			{
				if (run.IsBlock || run.IsBreak || run.Text.Length == 0)
				{
					continue;
				}
				if (_selectionStart == _selectionEnd ? run.Start <= _selectionStart && _selectionStart <= run.End : run.Start < _selectionEnd && run.End > _selectionStart)
				{
					runs.Add(run);
					if (_selectionStart == _selectionEnd)
					{
						break;
					}
				}
			}
			return runs;
		}

		/// <summary>
		/// The alignment of the block at the selection: "left", "center" or "right".
		/// </summary>
		internal string Alignment()
		{
			List<TextRun> runs = SelectedRuns();
			string align = runs.Count == 0 ? null : Inherited(runs[0].Node, "align", "text-align");
			return align == null ? "left" : align.ToLower();
		}

		/// <summary>
		/// "ul" or "ol" when the selection lies in a list item, else null.
		/// </summary>
		internal string ListKind()
		{
			List<TextRun> runs = SelectedRuns();
			for (Agility.HtmlNode parent = runs.Count == 0 ? null : runs[0].Node.ParentNode; parent != null; parent = parent.ParentNode)
			{
				if (parent.Name == "li")
				{
					return parent.ParentNode == null ? null : parent.ParentNode.Name;
				}
			}
			return null;
		}

		#endregion

		#region IHTMLDocument2, IHTMLDocument4

		public object GetBody()
		{
			return MshtmlElement.Wrap(this, Body);
		}

		public IHTMLSelectionObject GetSelection()
		{
			return new MshtmlSelection(this);
		}

		/// <summary>
		/// The links: a and area elements with an href.
		/// </summary>
		public IEnumerable GetLinks()
		{
			ArrayList links = new ArrayList();
			Agility.HtmlNodeCollection nodes = _dom.DocumentNode.SelectNodes("//a[@href] | //area[@href]");
			if (nodes != null)
			{
				foreach (Agility.HtmlNode node in nodes)
				{
					links.Add(MshtmlElement.Wrap(this, node));
				}
			}
			return links;
		}

		public object QueryCommandValue(string command)
		{
			List<TextRun> runs = SelectedRuns();
			Agility.HtmlNode node = runs.Count == 0 ? _dom.CreateTextNode("") : runs[0].Node;
			object value = null;
			switch (command.ToLower())
			{
				case "fontname":
					value = FontFace(node);
					break;
				case "fontsize":
					value = FontSize(node);
					break;
			}
			return value;
		}

		public bool hasFocus()
		{
			return Owner != null && Owner.ContainsFocus;
		}

		public void focus()
		{
			if (Owner != null)
			{
				Owner.Focus();
			}
		}

		#endregion

		/// <summary>
		/// Resolves an address written in the document against the document's location, as a
		/// browser does; a local file gives "file:///" and the path with "/".
		/// </summary>
		internal string Resolve(string href)
		{
			// "/x.png" is a local path beside a file, and the site's root beside a web page.
			bool web = _url.IndexOf("://") > 0 && !_url.StartsWith("file:");
			if (href == null || href.Length == 0 || _url.Length == 0 || href.IndexOf(':') > 1 || href.StartsWith("#") || (href.StartsWith("/") && !web) || href.StartsWith("\\"))
			{
				return href;
			}
			string location = _url.Replace('\\', '/');
			if (location.StartsWith("file:///"))
			{
				location = location.Substring(8);
			}
			if (location.IndexOf("://") > 0)
			{
				try
				{
					return new Uri(new Uri(location), href).ToString();
				}
				catch
				{
					return href;
				}
			}
			return "file:///" + location.Substring(0, location.LastIndexOf('/') + 1) + href;
		}
	}
}
