using System;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// Fails when the control's text is empty or blank.
	/// </summary>
	public class RequiredFieldValidator : BaseValidator
	{
		protected override bool EvaluateIsValid()
		{
			return ControlText.Trim().Length > 0;
		}
	}
}
