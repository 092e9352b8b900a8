using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// Checks the text of ControlToValidate when the control is validated (keeping the focus there
	/// while it fails) or when Validate() is called, and shows ErrorMessage with Icon beside it.
	/// </summary>
	public abstract class BaseValidator : Component, ISupportInitialize
	{
		private Control _controlToValidate;
		private string _errorMessage = "";
		private Icon _icon;
		private ErrorIconAlignment _iconAlignment = ErrorIconAlignment.MiddleRight;
		private ErrorProvider _errorProvider = new ErrorProvider();
		private bool _isValid = true;
		private Form _closingForm;

		public Control ControlToValidate
		{
			get { return _controlToValidate; }
			set
			{
				if (_controlToValidate != null)
				{
					_controlToValidate.Validating -= new CancelEventHandler(ControlToValidate_Validating);
				}
				_controlToValidate = value;
				if (_controlToValidate != null)
				{
					_controlToValidate.Validating += new CancelEventHandler(ControlToValidate_Validating);
				}
			}
		}

		public string ErrorMessage
		{
			get { return _errorMessage; }
			set { _errorMessage = value; }
		}

		public Icon Icon
		{
			get { return _icon; }
			set
			{
				_icon = value;
				if (value != null)
				{
					_errorProvider.Icon = value;
				}
			}
		}

		public ErrorIconAlignment IconAlignment
		{
			get { return _iconAlignment; }
			set { _iconAlignment = value; }
		}

		/// <summary>
		/// Whether the control's current text passes.
		/// </summary>
		public bool IsValid
		{
			get
			{
				_isValid = EvaluateIsValid();
				return _isValid;
			}
		}

		/// <summary>
		/// Checks the control's text and shows or clears the error beside it.
		/// </summary>
		public void Validate()
		{
			_isValid = EvaluateIsValid();
			if (_controlToValidate == null)
			{
				return;
			}
			if (_isValid)
			{
				_errorProvider.SetError(_controlToValidate, "");
			}
			else
			{
				_errorProvider.SetIconAlignment(_controlToValidate, _iconAlignment);
				_errorProvider.SetError(_controlToValidate, _errorMessage);
			}
		}

		protected string ControlText
		{
			get { return _controlToValidate == null ? "" : _controlToValidate.Text; }
		}

		protected abstract bool EvaluateIsValid();

		private void ControlToValidate_Validating(object sender, CancelEventArgs e)
		{
			Form form = _controlToValidate.FindForm();
			if (form != null && form != _closingForm)
			{
				_closingForm = form;
				form.FormClosing += new FormClosingEventHandler(Form_FormClosing);
			}
			Validate();
			if (!_isValid)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Mono validates the active control when a modal dialog closes and cancels the close when
		/// that fails; .NET closes a modal dialog without validating, which the dialogs' Cancel buttons rely on.
		/// </summary>
		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.Cancel && _closingForm.Modal && !_isValid)
			{
				e.Cancel = false;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_errorProvider.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
