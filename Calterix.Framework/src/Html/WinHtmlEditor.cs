using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Mshtml;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// The colours and font the editor shows a document in (Enabled is only kept).
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class HtmlComposeSettings
	{
		private Color _backColor = Color.White;
		private Color _foreColor = Color.Black;
		private Font _defaultFont = new Font("Arial", 10f);
		private bool _enabled = false;

		public Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}

		public Color ForeColor
		{
			get { return _foreColor; }
			set { _foreColor = value; }
		}

		public Font DefaultFont
		{
			get { return _defaultFont; }
			set { _defaultFont = value; }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}
	}

	/// <summary>
	/// An HTML editor control over the browser's HTML engine (MSHTML): shows a document, edits it
	/// in design mode, applies the formatting commands to the selection, finds and replaces, and
	/// keeps track of unsaved changes. Mouse and key events of the document are raised as the
	/// control's own.
	/// </summary>
	public class WinHtmlEditor : UserControl
	{
		private MshtmlView _view = new MshtmlView();
		private MshtmlDocument _document;
		private HtmlComposeSettings _defaultComposeSettings = new HtmlComposeSettings();
		private EncodingType _documentEncoding = EncodingType.UTF8;
		private EncodingType _defaultPreamble = EncodingType.UTF8;
		private bool _isDesignMode = false;
		private bool _isContextMenuEnabled = true;
		private bool _openLinksInNewWindow = false;
		private bool _isDirty = false;
		private string _url = "";
		private string _loadedHtml = null;
		private string _readyState = "uninitialized";
		private int _progress = 0;
		private int _progressMax = 100;

		public event ReadyStateChangedHandler ReadyStateChanged;

		public WinHtmlEditor()
		{
			_view.Dock = DockStyle.Fill;
			_view.MouseMove += new MouseEventHandler(ViewMouseMove);
			_view.MouseUp += new MouseEventHandler(ViewMouseUp);
			_view.MouseDown += new MouseEventHandler(ViewMouseDown);
			_view.KeyUp += new KeyEventHandler(ViewKeyUp);
			_view.KeyDown += new KeyEventHandler(ViewKeyDown);
			Controls.Add(_view);
		}

		#region Settings

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public HtmlComposeSettings DefaultComposeSettings
		{
			get { return _defaultComposeSettings; }
		}

		/// <summary>
		/// The encoding a saved document is written in.
		/// </summary>
		public EncodingType DocumentEncoding
		{
			get { return _documentEncoding; }
			set { _documentEncoding = value; }
		}

		/// <summary>
		/// The byte order mark written before a saved document (NONE: none).
		/// </summary>
		public EncodingType DefaultPreamble
		{
			get { return _defaultPreamble; }
			set { _defaultPreamble = value; }
		}

		/// <summary>
		/// Design mode: the document can be edited; else it is only shown and its links followed.
		/// </summary>
		public bool IsDesignMode
		{
			get { return _isDesignMode; }
			set
			{
				_isDesignMode = value;
				_view.Editable = value;
			}
		}

		public bool IsContextMenuEnabled
		{
			get { return _isContextMenuEnabled; }
			set { _isContextMenuEnabled = value; }
		}

		public bool OpenLinksInNewWindow
		{
			get { return _openLinksInNewWindow; }
			set { _openLinksInNewWindow = value; }
		}

		public int Progress
		{
			get { return _progress; }
			set { _progress = value; }
		}

		public int ProgressMax
		{
			get { return _progressMax; }
			set { _progressMax = value; }
		}

		/// <summary>
		/// The location of the document; setting a file's path loads it.
		/// </summary>
		public string Url
		{
			get { return _url; }
			set
			{
				if (value != null && value.Length > 0)
				{
					LoadHtmlFile(value);
				}
				else
				{
					_url = "";
				}
			}
		}

		#endregion

		#region Document

		/// <summary>
		/// The document; null until one is loaded.
		/// </summary>
		public IHTMLDocument2 Document
		{
			get { return _document; }
		}

		public IHTMLDocument2 HtmlDocument2
		{
			get { return _document; }
		}

		public IHTMLDocument4 HtmlDocument4
		{
			get { return _document; }
		}

		/// <summary>
		/// The element under the mouse pointer, or at the caret.
		/// </summary>
		public IHTMLElement CurrentElement
		{
			get { return _document == null ? null : MshtmlElement.Wrap(_document, _view.CurrentNode); }
		}

		/// <summary>
		/// "uninitialized", "loading" or "complete".
		/// </summary>
		public string ReadyState
		{
			get { return _readyState; }
		}

		/// <summary>
		/// There are changes made in design mode since the document was loaded or saved.
		/// </summary>
		public bool IsDirty
		{
			get { return _isDirty; }
		}

		public void LoadText(string html)
		{
			LoadDocument(html, "");
		}

		public void LoadHtmlFile(string path)
		{
			HtmlAgilityPack.HtmlDocument file = new HtmlAgilityPack.HtmlDocument();
			file.Load(path);
			LoadDocument(file.DocumentNode.OuterHtml, path);
		}

		/// <summary>
		/// Shows the HTML as the document at the location; ReadyStateChanged reports "complete"
		/// once the caller's work is done (at once when the control has no window yet), unless
		/// another load has replaced the document by then.
		/// </summary>
		protected void LoadDocument(string html, string url)
		{
			SetReadyState("loading");
			_url = url;
			_loadedHtml = html;
			_document = new MshtmlDocument(html, url);
			_document.DefaultFont = _defaultComposeSettings.DefaultFont;
			_document.Changed += new EventHandler(DocumentChanged);
			_view.Font = _defaultComposeSettings.DefaultFont;
			_view.ForeColor = _defaultComposeSettings.ForeColor;
			_view.BackColor = _defaultComposeSettings.BackColor;
			_view.HtmlDocument = _document;
			_isDirty = false;
			_progress = _progressMax;
			_readyState = "complete";
			if (IsHandleCreated)
			{
				MshtmlDocument document = _document;
				BeginInvoke(new MethodInvoker(delegate
				{
					if (_document == document)
					{
						OnReadyStateChanged(this, new ReadyStateChangedEventArgs("complete"));
					}
				}));
			}
			else
			{
				OnReadyStateChanged(this, new ReadyStateChangedEventArgs("complete"));
			}
		}

		private void SetReadyState(string readyState)
		{
			_readyState = readyState;
			OnReadyStateChanged(this, new ReadyStateChangedEventArgs(readyState));
		}

		protected virtual void OnReadyStateChanged(object sender, ReadyStateChangedEventArgs e)
		{
			if (ReadyStateChanged != null)
			{
				ReadyStateChanged(this, e);
			}
		}

		private void DocumentChanged(object sender, EventArgs e)
		{
			if (_isDesignMode)
			{
				_isDirty = true;
			}
		}

		/// <summary>
		/// Drops the changes: the document goes back to what was loaded.
		/// </summary>
		public void DiscardChange()
		{
			if (_isDirty && _loadedHtml != null)
			{
				LoadDocument(_loadedHtml, _url);
			}
			_isDirty = false;
		}

		/// <summary>
		/// A copy of the document as it now is, to be saved.
		/// </summary>
		protected HtmlDocument CreateHtmlDocument()
		{
			HtmlDocument html = new HtmlDocument();
			html.LoadHtml(_document == null ? "<html><body></body></html>" : _document.OuterHtml);
			return html;
		}

		/// <summary>
		/// Writes the HTML in DocumentEncoding, with the DefaultPreamble's byte order mark, and
		/// shows what was written as the document at that path, with no unsaved changes (on the
		/// control's thread when called from another).
		/// </summary>
		protected void WriteDocument(HtmlDocument html, string path)
		{
			Encoding encoding = new UTF8Encoding(_defaultPreamble != EncodingType.NONE);
			html.Save(path, encoding);
			string written = html.DocumentNode.OuterHtml;
			MethodInvoker show = delegate
			{
				bool designMode = _isDesignMode;
				LoadDocument(written, path);
				IsDesignMode = designMode;
			};
			if (InvokeRequired)
			{
				Invoke(show);
			}
			else
			{
				show();
			}
		}

		#endregion

		#region Editing

		private int SelectionStart
		{
			get { return _document == null ? 0 : _document.SelectionStart; }
		}

		private int SelectionEnd
		{
			get { return _document == null ? 0 : _document.SelectionEnd; }
		}

		private string SelectedText
		{
			get { return _document == null ? "" : _document.Text.Substring(SelectionStart, SelectionEnd - SelectionStart); }
		}

		public bool CanCut
		{
			get { return _isDesignMode && SelectionEnd > SelectionStart; }
		}

		public bool CanCopy
		{
			get { return SelectionEnd > SelectionStart; }
		}

		public bool CanPaste
		{
			get
			{
				try
				{
					return _isDesignMode && _document != null && Clipboard.ContainsText();
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		public bool CanUndo
		{
			get { return _isDesignMode && _document != null && _document.CanUndo; }
		}

		public bool CanRedo
		{
			get { return _isDesignMode && _document != null && _document.CanRedo; }
		}

		public bool CanSelectAll
		{
			get { return _document != null && _document.Text.Length > 0; }
		}

		public bool CanPrint
		{
			get { return _document != null; }
		}

		public bool CanPrintPreview
		{
			get { return _document != null; }
		}

		/// <summary>
		/// Whether "cut", "copy", "paste", "undo", "redo" or "selectall" can be done now.
		/// </summary>
		public bool IsCommandEnabled(string command)
		{
			switch (command.ToLower())
			{
				case "cut":
					return CanCut;
				case "copy":
					return CanCopy;
				case "paste":
					return CanPaste;
				case "undo":
					return CanUndo;
				case "redo":
					return CanRedo;
				case "selectall":
					return CanSelectAll;
			}
			return false;
		}

		public void Cut()
		{
			if (CanCut)
			{
				Clipboard.SetText(SelectedText);
				Edit(SelectionStart, SelectionEnd, "");
			}
		}

		public void Copy()
		{
			if (CanCopy)
			{
				Clipboard.SetText(SelectedText);
			}
		}

		public void Paste()
		{
			if (CanPaste)
			{
				Edit(SelectionStart, SelectionEnd, Clipboard.GetText().Replace("\r\n", "\n"));
			}
		}

		public void Undo()
		{
			if (CanUndo)
			{
				_document.Undo();
			}
		}

		public void Redo()
		{
			if (CanRedo)
			{
				_document.Redo();
			}
		}

		public void SelectAll()
		{
			if (_document != null)
			{
				_document.Select(0, _document.Text.Length);
			}
		}

		private void Edit(int start, int end, string text)
		{
			_document.RecordUndo();
			_document.ReplaceText(start, end, text);
		}

		/// <summary>
		/// Selects the next hit of the text after the selection (before it when searching up).
		/// Returns false when there is none.
		/// </summary>
		public bool Find(string text, bool matchCase, bool wholeWord, bool searchUp)
		{
			if (_document == null)
			{
				return false;
			}
			int flags = (matchCase ? 4 : 0) | (wholeWord ? 2 : 0);
			int index = searchUp
				? _document.FindText(text, 0, SelectionStart, true, flags)
				: _document.FindText(text, SelectionEnd, _document.Text.Length, false, flags);
			if (index < 0)
			{
				return false;
			}
			_document.Select(index, index + text.Length);
			return true;
		}

		/// <summary>
		/// Replaces the selection when it is a hit of oldText, else the next hit; the hit after it
		/// is then selected. Returns false when there was nothing to replace.
		/// </summary>
		public bool Replace(string oldText, string newText, bool matchCase, bool wholeWord, bool searchUp)
		{
			if (_document == null || !_isDesignMode)
			{
				return false;
			}
			int flags = (matchCase ? 4 : 0) | (wholeWord ? 2 : 0);
			if (_document.FindText(oldText, SelectionStart, SelectionEnd, false, flags) != SelectionStart || SelectionEnd - SelectionStart != oldText.Length)
			{
				if (!Find(oldText, matchCase, wholeWord, searchUp))
				{
					return false;
				}
			}
			int start = SelectionStart;
			Edit(start, SelectionEnd, newText);
			if (searchUp)
			{
				_document.SetSelection(start, start);
			}
			Find(oldText, matchCase, wholeWord, searchUp);
			return true;
		}

		public void ShowFindDialog()
		{
			using (MshtmlFindDialog dialog = new MshtmlFindDialog(new MshtmlFindDialog.FindHandler(Find)))
			{
				dialog.ShowDialog(this);
			}
		}

		public void Print(bool preview)
		{
			Print(preview, string.Empty);
		}

		/// <summary>
		/// Prints the document, or shows a print preview; title names the print job (the
		/// document's location when empty).
		/// </summary>
		public void Print(bool preview, string title)
		{
			if (_document != null)
			{
				MshtmlView.Print(_document, preview, title != null && title.Length > 0 ? title : Path.GetFileName(_url));
			}
		}

		#endregion

		#region Formatting

		/// <summary>
		/// Applies an editing command to the selection (MSHTML's execCommand).
		/// </summary>
		private void ExecCommand(string command, object value)
		{
			if (_document != null)
			{
				_document.ExecCommand(command, value, SelectionStart, SelectionEnd);
			}
		}

		public void SetSelectionBold()
		{
			ExecCommand("Bold", null);
		}

		public void SetSelectionItalic()
		{
			ExecCommand("Italic", null);
		}

		public void SetSelectionUnderline()
		{
			ExecCommand("Underline", null);
		}

		/// <summary>
		/// Sets the font of the selection (of the text at the caret when nothing is selected), as
		/// the other formatting commands do; the font that the text already has changes nothing.
		/// </summary>
		public void SetSelectionFontName(string name)
		{
			if (_document != null)
			{
				_document.ExecCommand("FontName", name, SelectionStart, SelectionEnd);
			}
		}

		/// <summary>
		/// Sets the HTML font size (1 to 7) of the selection, as SetSelectionFontName does.
		/// </summary>
		public void SetSelectionFontSize(int size)
		{
			if (_document != null)
			{
				_document.ExecCommand("FontSize", size, SelectionStart, SelectionEnd);
			}
		}

		/// <summary>
		/// The font of the selection; null when its parts differ. Setting it applies its name.
		/// </summary>
		[Browsable(false)]
		public Font SelectionFont
		{
			get
			{
				if (_document == null)
				{
					return null;
				}
				Font font = null;
				foreach (TextRun run in _document.SelectedRuns())
				{
					Font runFont = new Font(_document.FontFace(run.Node), _document.FontPoints(run.Node), _document.StyleOf(run.Node));
					if (font != null && !font.Equals(runFont))
					{
						return null;
					}
					font = runFont;
				}
				return font == null ? _defaultComposeSettings.DefaultFont : font;
			}
			set
			{
				if (value != null)
				{
					ExecCommand("FontName", value.Name);
				}
			}
		}

		[Browsable(false)]
		public Color SelectionForeColor
		{
			get
			{
				System.Collections.Generic.List<TextRun> runs = _document == null ? null : _document.SelectedRuns();
				return runs == null || runs.Count == 0 ? Color.Empty : _document.ColorOf(runs[0].Node, "color", "color");
			}
			set
			{
				if (!value.IsEmpty)
				{
					ExecCommand("ForeColor", value);
				}
			}
		}

		[Browsable(false)]
		public Color SelectionBackColor
		{
			get
			{
				System.Collections.Generic.List<TextRun> runs = _document == null ? null : _document.SelectedRuns();
				return runs == null || runs.Count == 0 ? Color.Empty : _document.ColorOf(runs[0].Node, null, "background-color");
			}
			set
			{
				if (!value.IsEmpty)
				{
					ExecCommand("BackColor", value);
				}
			}
		}

		[Browsable(false)]
		public HorizontalAlignment SelectionAlignment
		{
			get
			{
				string align = _document == null ? "left" : _document.Alignment();
				return align == "center" ? HorizontalAlignment.Center : (align == "right" ? HorizontalAlignment.Right : HorizontalAlignment.Left);
			}
			set
			{
				if (_document != null && SelectionAlignment != value)
				{
					ExecCommand(value == HorizontalAlignment.Center ? "JustifyCenter" : (value == HorizontalAlignment.Right ? "JustifyRight" : "JustifyLeft"), null);
				}
			}
		}

		[Browsable(false)]
		public bool SelectionBullets
		{
			get { return _document != null && _document.ListKind() == "ul"; }
			set
			{
				if (_document != null && SelectionBullets != value)
				{
					ExecCommand("InsertUnorderedList", null);
				}
			}
		}

		[Browsable(false)]
		public bool SelectionNumbering
		{
			get { return _document != null && _document.ListKind() == "ol"; }
			set
			{
				if (_document != null && SelectionNumbering != value)
				{
					ExecCommand("InsertOrderedList", null);
				}
			}
		}

		#endregion

		#region Events of the document

		private void ViewMouseMove(object sender, MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		private void ViewMouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		/// <summary>
		/// Outside design mode a click on a link opens its target (in a new window when
		/// OpenLinksInNewWindow is set, the only way this editor shows one).
		/// </summary>
		private void ViewMouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(e);
			if (!_isDesignMode && e.Button == MouseButtons.Left && SelectionStart == SelectionEnd)
			{
				for (IHTMLElement element = CurrentElement; element != null; element = element.parentElement)
				{
					IHTMLAnchorElement anchor = element as IHTMLAnchorElement;
					if (anchor != null && anchor.href.Length > 0 && !anchor.href.StartsWith("#"))
					{
						try
						{
							System.Diagnostics.Process.Start(anchor.href);
						}
						catch (Exception)
						{
						}
						break;
					}
				}
			}
		}

		private void ViewKeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
		}

		private void ViewKeyUp(object sender, KeyEventArgs e)
		{
			OnKeyUp(e);
		}

		#endregion
	}
}
