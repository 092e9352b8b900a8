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

		[Theory]
		[InlineData("120", true, true)]
		[InlineData("0", true, false)]
		[InlineData("", true, false)]
		[InlineData("", false, true)]
		[InlineData("abc", false, false)]
		public void RegularExpressionValidatorMatchesTheExpression(string text, bool required, bool valid)
		{
			TextBox textBox = new TextBox();
			RegularExpressionValidator validator = new RegularExpressionValidator();
			validator.ControlToValidate = textBox;
			validator.ValidationExpression = @"^([1-9])\d{0,}$";
			validator.Required = required;
			textBox.Text = text;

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
			Assert.False(validator.IsValid);
			textBox.Text = "free";
			Assert.True(validator.IsValid);

			textBox.Text = "taken";
			CancelEventArgs validating = new CancelEventArgs();
			typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(textBox, new object[] { validating });
			Assert.True(validating.Cancel);
		}
	}
}
