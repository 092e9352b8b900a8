// Stand-in for MSHTML's window onto the document: a plain Windows Forms control (a read-only
// RichTextBox) that shows the body's text with its fonts, colours, alignment, line breaks and
// list markers, maps its selection onto the document's text, and, in design mode, turns typing
// into edits of the document. Also MSHTML's find dialog and printing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace Mshtml
{
	internal class MshtmlView : RichTextBox
	{
		private MshtmlDocument _document;
		private bool _editable;
		private bool _rendering;
		private bool _renderPending;
		private List<int> _displayToModel = new List<int>();
		private int[] _modelToDisplay = new int[1];
		private Point _mousePoint = Point.Empty;

		public MshtmlView()
		{
			ReadOnly = true;
			HideSelection = false;
			DetectUrls = false;
			BorderStyle = BorderStyle.None;
			BackColor = Color.White;
		}

		public MshtmlDocument HtmlDocument
		{
			get { return _document; }
			set
			{
				if (_document != null)
				{
					_document.Changed -= new EventHandler(DocumentChanged);
					_document.SelectionChanged -= new EventHandler(DocumentChanged);
					_document.Owner = null;
				}
				_document = value;
				if (_document != null)
				{
					_document.Changed += new EventHandler(DocumentChanged);
					_document.SelectionChanged += new EventHandler(DocumentChanged);
					_document.Owner = this;
				}
				Render();
			}
		}

		/// <summary>
		/// Design mode: typing edits the document.
		/// </summary>
		public bool Editable
		{
			get { return _editable; }
			set { _editable = value; }
		}

		/// <summary>
		/// The element under the mouse, or at the caret when the mouse was not over the text.
		/// </summary>
		public HtmlAgilityPack.HtmlNode CurrentNode
		{
			get
			{
				if (_document == null)
				{
					return null;
				}
				int offset = _document.SelectionStart;
				if (_mousePoint != Point.Empty && TextLength > 0)
				{
					offset = ToModel(GetCharIndexFromPosition(_mousePoint));
				}
				return _document.ElementAt(offset);
			}
		}

		/// <summary>
		/// Like MSHTML's single-threaded document, the view is laid out on its own thread
		/// whichever thread changed the document, once for the changes made before that thread
		/// goes back to its messages (a worker that changed it does not wait: under Mono a
		/// worker waiting on Invoke while it reports progress to a dialog may never go on).
		/// </summary>
		private void DocumentChanged(object sender, EventArgs e)
		{
			if (!IsHandleCreated)
			{
				Render();
			}
			else if (!_renderPending)
			{
				_renderPending = true;
				BeginInvoke(new MethodInvoker(Render));
			}
		}

		private int ToModel(int display)
		{
			return display >= 0 && display < _displayToModel.Count ? _displayToModel[display] : (_document == null ? 0 : _document.Text.Length);
		}

		private int ToDisplay(int model)
		{
			return _modelToDisplay[Math.Max(0, Math.Min(model, _modelToDisplay.Length - 1))];
		}

		/// <summary>
		/// Lays the document out as text (white space collapsed, a new line per block and line
		/// break, list markers) and gives each piece its format.
		/// </summary>
		public void Render()
		{
			_renderPending = false;
			_rendering = true;
			try
			{
				_displayToModel = new List<int>();
				if (_document == null)
				{
					_modelToDisplay = new int[1];
					Text = "";
					return;
				}
				if (!Font.Equals(_document.DefaultFont))
				{
					Font = _document.DefaultFont;
				}
				string text = _document.Text;
				_modelToDisplay = new int[text.Length + 1];
				StringBuilder display = new StringBuilder();
				List<object[]> pieces = new List<object[]>();
				bool lineStart = true;
				bool lastSpace = false;
				bool pendingBreak = false;
				string prefix = null;
				foreach (TextRun run in _document.Runs)
				{
					if (run.IsBlock)
					{
						pendingBreak = pendingBreak || (display.Length > 0 && !lineStart);
						if (run.Prefix != null)
						{
							prefix = run.Prefix;
						}
						continue;
					}
					int pieceStart = -1;
					for (int i = 0; i < run.Text.Length; i++)
					{
						char c = run.Text[i];
						int model = run.Start + i;
						if (!run.IsBreak && !run.IsPre && c == ' ' && (lineStart || lastSpace))
						{
							_modelToDisplay[model] = display.Length;
							continue;
						}
						if (pendingBreak)
						{
							display.Append('\n');
							_displayToModel.Add(model);
							pendingBreak = false;
						}
						if (prefix != null)
						{
							display.Append(prefix);
							for (int p = 0; p < prefix.Length; p++)
							{
								_displayToModel.Add(model);
							}
							prefix = null;
						}
						if (pieceStart < 0)
						{
							pieceStart = display.Length;
						}
						_modelToDisplay[model] = display.Length;
						display.Append(c);
						_displayToModel.Add(model);
						lineStart = c == '\n';
						lastSpace = c == ' ' || c == '\n';
					}
					if (pieceStart >= 0 && !run.IsBreak)
					{
						pieces.Add(new object[] { run, pieceStart, display.Length });
					}
				}
				_modelToDisplay[text.Length] = display.Length;
				// Mono's RichTextBox fails to draw a text put in while its selection lay further on.
				Select(0, 0);
				// The fonts and colours go in with the text as one RTF document: formatting each piece
				// through the selection lays the whole text out again each time.
				Rtf = ToRtf(display.ToString(), pieces);
				foreach (object[] piece in pieces)
				{
					Format((TextRun)piece[0], (int)piece[1], (int)piece[2]);
				}
				int start = ToDisplay(_document.SelectionStart);
				Select(start, ToDisplay(_document.SelectionEnd) - start);
			}
			finally
			{
				_rendering = false;
			}
		}

		private string ToRtf(string display, List<object[]> pieces)
		{
			List<string> fonts = new List<string>(new string[] { Font.Name });
			List<Color> colors = new List<Color>(new Color[] { ForeColor });
			StringBuilder body = new StringBuilder();
			int position = 0;
			foreach (object[] piece in pieces)
			{
				TextRun run = (TextRun)piece[0];
				AppendRtfText(body, display, position, (int)piece[1], Font, ForeColor, fonts, colors);
				Color color = _document.ColorOf(run.Node, "color", "color");
				Font font = new Font(_document.FontFace(run.Node), _document.FontPoints(run.Node), _document.StyleOf(run.Node));
				AppendRtfText(body, display, (int)piece[1], (int)piece[2], font, color.IsEmpty ? ForeColor : color, fonts, colors);
				position = (int)piece[2];
			}
			AppendRtfText(body, display, position, display.Length, Font, ForeColor, fonts, colors);
			StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl");
			for (int i = 0; i < fonts.Count; i++)
			{
				rtf.Append(@"{\f").Append(i).Append(' ').Append(fonts[i]).Append(";}");
			}
			rtf.Append(@"}{\colortbl ;");
			foreach (Color color in colors)
			{
				rtf.AppendFormat(@"\red{0}\green{1}\blue{2};", color.R, color.G, color.B);
			}
			return rtf.Append('}').Append(body).Append('}').ToString();
		}

		private static void AppendRtfText(StringBuilder rtf, string display, int start, int end, Font font, Color color, List<string> fonts, List<Color> colors)
		{
			if (start >= end)
			{
				return;
			}
			if (!fonts.Contains(font.Name))
			{
				fonts.Add(font.Name);
			}
			if (!colors.Contains(color))
			{
				colors.Add(color);
			}
			rtf.AppendFormat(@"\plain\f{0}\fs{1}\cf{2}", fonts.IndexOf(font.Name), (int)Math.Round(font.SizeInPoints * 2), colors.IndexOf(color) + 1);
			rtf.Append(font.Bold ? @"\b" : "").Append(font.Italic ? @"\i" : "").Append(font.Underline ? @"\ul" : "").Append(font.Strikeout ? @"\strike" : "").Append(' ');
			for (int i = start; i < end; i++)
			{
				char c = display[i];
				if (c == '\\' || c == '{' || c == '}')
				{
					rtf.Append('\\').Append(c);
				}
				else if (c == '\n')
				{
					rtf.Append(@"\par ");
				}
				else if (c > 127)
				{
					rtf.Append(@"\u").Append((int)(short)c).Append('?');
				}
				else
				{
					rtf.Append(c);
				}
			}
		}

		/// <summary>
		/// Gives a piece the alignment, which the RTF text leaves out (background colours are not
		/// shown: each highlighted hit of a long article would lay the text out again).
		/// </summary>
		private void Format(TextRun run, int start, int end)
		{
			try
			{
				string align = MshtmlDocument.Inherited(run.Node, "align", "text-align");
				// Each selection change lays the whole text out again: only what differs from the
				// control's own format is set.
				if (align != "center" && align != "right")
				{
					return;
				}
				Select(start, end - start);
				SelectionAlignment = align == "center" ? HorizontalAlignment.Center : (align == "right" ? HorizontalAlignment.Right : HorizontalAlignment.Left);
			}
			catch (Exception)
			{
				// The display keeps the default format where this control cannot show one.
			}
		}

		/// <summary>
		/// The control formats its text only once it has a window.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Render();
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			if (!_rendering && _document != null)
			{
				_document.SetSelection(ToModel(SelectionStart), ToModel(SelectionStart + SelectionLength));
			}
			base.OnSelectionChanged(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			_mousePoint = new Point(e.X, e.Y);
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			_mousePoint = new Point(e.X, e.Y);
			// Mono selects a double-clicked word without raising SelectionChanged.
			OnSelectionChanged(EventArgs.Empty);
			base.OnMouseUp(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			_mousePoint = Point.Empty;
			base.OnMouseLeave(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			_mousePoint = Point.Empty;
			if (_editable && _document != null && !e.Control && !e.Alt)
			{
				int start = _document.SelectionStart;
				int end = _document.SelectionEnd;
				switch (e.KeyCode)
				{
					case Keys.Back:
						Edit(start == end ? Math.Max(0, start - 1) : start, end, "");
						e.Handled = true;
						break;
					case Keys.Delete:
						Edit(start, start == end ? Math.Min(_document.Text.Length, end + 1) : end, "");
						e.Handled = true;
						break;
					case Keys.Enter:
						Edit(start, end, "\n");
						e.Handled = true;
						break;
				}
			}
			base.OnKeyDown(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (_editable && _document != null && !char.IsControl(e.KeyChar))
			{
				Edit(_document.SelectionStart, _document.SelectionEnd, e.KeyChar.ToString());
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}

		private void Edit(int start, int end, string text)
		{
			if (start == end && text.Length == 0)
			{
				return;
			}
			_document.RecordUndo();
			_document.ReplaceText(start, end, text);
		}

		/// <summary>
		/// Prints the document's text, or shows it in a print preview.
		/// </summary>
		public static void Print(MshtmlDocument document, bool preview, string title)
		{
			string text = document.Text;
			Font font = document.DefaultFont;
			int printed = 0;
			PrintDocument printDocument = new PrintDocument();
			printDocument.DocumentName = title;
			printDocument.PrintPage += delegate(object sender, PrintPageEventArgs e)
			{
				int characters;
				int lines;
				e.Graphics.MeasureString(text.Substring(printed), font, e.MarginBounds.Size, StringFormat.GenericTypographic, out characters, out lines);
				e.Graphics.DrawString(text.Substring(printed, characters), font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
				printed += Math.Max(1, characters);
				e.HasMorePages = printed < text.Length;
				if (!e.HasMorePages)
				{
					printed = 0;
				}
			};
			if (preview)
			{
				using (PrintPreviewDialog dialog = new PrintPreviewDialog())
				{
					dialog.Document = printDocument;
					dialog.ShowDialog();
				}
			}
			else
			{
				using (PrintDialog dialog = new PrintDialog())
				{
					dialog.Document = printDocument;
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						printDocument.Print();
					}
				}
			}
		}
	}

	/// <summary>
	/// MSHTML's find dialog: finds the next hit of the text in the document.
	/// </summary>
	internal class MshtmlFindDialog : Form
	{
		internal delegate bool FindHandler(string text, bool matchCase, bool wholeWord, bool searchUp);

		private TextBox _findWhat = new TextBox();
		private CheckBox _matchCase = new CheckBox();
		private CheckBox _wholeWord = new CheckBox();
		private CheckBox _searchUp = new CheckBox();
		private Button _findNext = new Button();
		private FindHandler _find;

		public MshtmlFindDialog(FindHandler find)
		{
			_find = find;
			Text = "Find";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 100);
			_findWhat.SetBounds(8, 10, 250, 23);
			_findNext.SetBounds(268, 8, 84, 26);
			_findNext.Text = "Find Next";
			_matchCase.SetBounds(8, 42, 110, 24);
			_matchCase.Text = "Match case";
			_wholeWord.SetBounds(120, 42, 110, 24);
			_wholeWord.Text = "Whole word";
			_searchUp.SetBounds(232, 42, 110, 24);
			_searchUp.Text = "Search up";
			_findNext.Click += new EventHandler(FindNextClick);
			AcceptButton = _findNext;
			Controls.AddRange(new Control[] { _findWhat, _findNext, _matchCase, _wholeWord, _searchUp });
		}

		private void FindNextClick(object sender, EventArgs e)
		{
			if (_findWhat.Text.Length > 0 && !_find(_findWhat.Text, _matchCase.Checked, _wholeWord.Checked, _searchUp.Checked))
			{
				MessageBox.Show(this, "The search text was not found.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
	}
}
