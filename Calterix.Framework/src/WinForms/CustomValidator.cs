/*
 * Raises Validating with a fresh ValidationCancelEventArgs and returns whatever Valid holds once
 * the handlers have run.
 */
using System;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// Leaves the decision to the Validating handler, which sets ValidationCancelEventArgs.Valid.
	/// </summary>
	public class CustomValidator : BaseValidator
	{
		public delegate void ValidatingEventHandler(object sender, ValidationCancelEventArgs e);

		public class ValidationCancelEventArgs : EventArgs
		{
			/// <summary>
			/// Starts true, so a validator with no handler, or whose handlers never set Valid,
			/// passes.
			/// </summary>
			private bool _valid = true;

			public bool Valid
			{
				get { return _valid; }
				set { _valid = value; }
			}
		}

		public event ValidatingEventHandler Validating;

		protected override bool EvaluateIsValid()
		{
			ValidationCancelEventArgs e = new ValidationCancelEventArgs();
			if (Validating != null)
			{
				// All handlers share one args object, so the last handler to set Valid decides.
				Validating(this, e);
			}
			return e.Valid;
		}
	}
}
