using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// A text box that offers the words typed before as completions. The words are kept newest
	/// first, at most MaxItemsCount of them, in the choice file (one per line; a relative name is
	/// taken in the application's folder).
	/// </summary>
	public class AutoCompleteTextBox : TextBox
	{
		private string _choiceFile = string.Empty;
		private ArrayList _choices = new ArrayList();
		private int _maxItemsCount = 20;

		public AutoCompleteTextBox()
		{
			AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			AutoCompleteSource = AutoCompleteSource.CustomSource;
		}

		public string ChoiceFile
		{
			get { return _choiceFile; }
			set { _choiceFile = value; }
		}

		public string[] Choices
		{
			get { return (string[])_choices.ToArray(typeof(string)); }
			set
			{
				_choices = new ArrayList(value);
				UpdateCompletions();
			}
		}

		public int MaxItemsCount
		{
			get { return _maxItemsCount; }
			set { _maxItemsCount = value; }
		}

		private string ChoiceFilePath
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _choiceFile); }
		}

		/// <summary>
		/// The words of the choice file are loaded when the box is first shown.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (_choiceFile.Length > 0 && File.Exists(ChoiceFilePath))
			{
				_choices = new ArrayList();
				foreach (string line in File.ReadAllLines(ChoiceFilePath))
				{
					if (line.Trim().Length > 0 && _choices.Count < _maxItemsCount)
					{
						_choices.Add(line.Trim());
					}
				}
				UpdateCompletions();
			}
		}

		/// <summary>
		/// Puts the text in front of the words (once), drops the oldest beyond MaxItemsCount and
		/// writes the choice file.
		/// </summary>
		public void SaveKeywords()
		{
			string keyword = Text.Trim();
			if (keyword.Length == 0)
			{
				return;
			}
			_choices.Remove(keyword);
			_choices.Insert(0, keyword);
			while (_choices.Count > _maxItemsCount)
			{
				_choices.RemoveAt(_choices.Count - 1);
			}
			UpdateCompletions();
			if (_choiceFile.Length > 0)
			{
				File.WriteAllLines(ChoiceFilePath, Choices);
			}
		}

		private void UpdateCompletions()
		{
			AutoCompleteStringCollection completions = new AutoCompleteStringCollection();
			completions.AddRange(Choices);
			AutoCompleteCustomSource = completions;
		}
	}
}
