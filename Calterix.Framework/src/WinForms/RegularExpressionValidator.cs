using System;
using System.Text.RegularExpressions;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// Fails when the control's text does not match ValidationExpression. Empty text fails only
	/// when Required is true.
	/// </summary>
	public class RegularExpressionValidator : BaseValidator
	{
		private string _validationExpression = "";
		private bool _required = true;

		public string ValidationExpression
		{
			get { return _validationExpression; }
			set { _validationExpression = value; }
		}

		public bool Required
		{
			get { return _required; }
			set { _required = value; }
		}

		protected override bool EvaluateIsValid()
		{
			string text = ControlText;
			if (text.Length == 0 && !_required)
			{
				return true;
			}
			return Regex.IsMatch(text, _validationExpression);
		}
	}
}
