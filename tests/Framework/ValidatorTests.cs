/*
 * Checks two validators. RequiredFieldValidator is judged after an explicit Validate call.
 * CustomValidator takes its IsValid from its Validating handler, and its failure cancels the
 * control's own Validating event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Calterix.Framework.WinForms;
using Xunit;

namespace Calterix.Tests
{
	public class ValidatorTests
	{
		[Theory]
		[InlineData("", false)]
		[InlineData("name", true)]
		public void RequiredFieldValidatorFailsOnEmptyText(string text, bool valid)
		{
			TextBox textBox = new TextBox();
			RequiredFieldValidator validator = new RequiredFieldValidator();
			validator.ControlToValidate = textBox;
			textBox.Text = text;

			validator.Validate();

			Assert.Equal(valid, validator.IsValid);
		}

		[Fact]
		public void CustomValidatorTakesTheHandlersAnswerAndHoldsTheFocus()
		{
			TextBox textBox = new TextBox();
			CustomValidator validator = new CustomValidator();
			validator.ControlToValidate = textBox;
			validator.Validating += delegate(object sender, CustomValidator.ValidationCancelEventArgs e) { e.Valid = textBox.Text != "taken"; };

			textBox.Text = "taken";
			// IsValid is read without any Validate call, yet it follows the current text each
			// time.
			Assert.False(validator.IsValid);
			textBox.Text = "free";
			Assert.True(validator.IsValid);

			textBox.Text = "taken";
			CancelEventArgs validating = new CancelEventArgs();
			// OnValidating is protected, so it is invoked by reflection to raise the event as
			// leaving the control would. Cancel set to true is what keeps the focus in the text
			// box.
			typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(textBox, new object[] { validating });
			Assert.True(validating.Cancel);
		}
	}
}
