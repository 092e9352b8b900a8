// Stand-in for MSHTML's text range and selection objects: a stretch (start..end) of the
// document's body text, as MshtmlDocument.Text counts it.
using System;
using Calterix.Framework.Html;

namespace Mshtml
{
	internal class MshtmlTxtRange : IHTMLTxtRange
	{
		private MshtmlDocument _document;
		private int _start;
		private int _end;

		public MshtmlTxtRange(MshtmlDocument document, int start, int end)
		{
			_document = document;
			_start = start;
			_end = end;
		}

		public string text
		{
			get
			{
				string text = _document.Text;
				int end = Math.Min(_end, text.Length);
				int start = Math.Min(_start, end);
				return text.Substring(start, end - start);
			}
		}

		/// <summary>
		/// Searches from the range's start to its end (to the end of the document when the range
		/// is empty; backward when count is negative). A hit becomes the range.
		/// </summary>
		public bool findText(string text, int count, int flags)
		{
			int end = _start == _end || count < 0 ? _document.Text.Length : _end;
			int index = count < 0 ? _document.FindText(text, 0, _start, true, flags) : _document.FindText(text, _start, end, false, flags);
			if (index < 0)
			{
				return false;
			}
			_start = index;
			_end = index + text.Length;
			return true;
		}

		public void select()
		{
			_document.Select(_start, _end);
		}

		public bool execCommand(string command, bool showUI, object value)
		{
			return _document.ExecCommand(command, value, _start, _end);
		}

		/// <summary>
		/// "StartToEnd" moves this range's start to the other's end, "StartToStart",
		/// "EndToStart" and "EndToEnd" likewise.
		/// </summary>
		public void setEndPoint(string how, IHTMLTxtRange sourceRange)
		{
			MshtmlTxtRange source = (MshtmlTxtRange)sourceRange;
			int point = how.EndsWith("ToEnd", StringComparison.OrdinalIgnoreCase) ? source._end : source._start;
			if (how.StartsWith("Start", StringComparison.OrdinalIgnoreCase))
			{
				_start = point;
				_end = Math.Max(_start, _end);
			}
			else
			{
				_end = point;
				_start = Math.Min(_start, _end);
			}
		}
	}

	internal class MshtmlSelection : IHTMLSelectionObject
	{
		private MshtmlDocument _document;

		public MshtmlSelection(MshtmlDocument document)
		{
			_document = document;
		}

		public object createRange()
		{
			return new MshtmlTxtRange(_document, _document.SelectionStart, _document.SelectionEnd);
		}
	}
}
