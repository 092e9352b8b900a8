using System;
using Calterix.Framework.Licensing;
using Calterix.NetNotes.Configuration;
using Microsoft.Win32;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// NetNotes configuration (009): the tag and attribute options, the trial licence.
	/// Each test works under its own registry key, set as NetNotesConfigurationSettings.WindowsBaseKey;
	/// tests of other classes that set it join the same collection, so they don't run at the same time.
	/// </summary>
	[Collection("NetNotes registry")]
	public class NetNotesConfigurationTests : IDisposable
	{
		private readonly string _keyName = "Software\\CalterixTests\\" + Guid.NewGuid().ToString("N");

		public NetNotesConfigurationTests()
		{
			NetNotesConfigurationSettings.WindowsBaseKey = Registry.CurrentUser.CreateSubKey(_keyName);
		}

		public void Dispose()
		{
			NetNotesConfigurationSettings.WindowsBaseKey = Registry.CurrentUser;
			Registry.CurrentUser.DeleteSubKeyTree(_keyName, false);
		}

		[Fact]
		public void TagAndAttributeOptionsMakeThePipeSeparatedRemovalLists()
		{
			// Defaults on first read: script, object, noscript, embed, iframe and the event
			// attributes are removed; the others are kept.
			Assert.Equal("script|object|noscript|embed|iframe", NetNotesOptionSettings.HtmlTagsToBeRemoved);
			Assert.Equal("onload|onclick|onscroll|onmouseout|onmouseover|onmouseup|onmousedown", NetNotesOptionSettings.HtmlAttributesToBeRemoved);

			NetNotesOptionSettings.ScriptTagIndicator = "N";
			NetNotesOptionSettings.MetaTagIndicator = "Y";
			Assert.Equal("object|noscript|embed|iframe|meta", NetNotesOptionSettings.HtmlTagsToBeRemoved);
		}

		[Fact]
		public void WithoutAValidUnlockCodeTheLicenceIsATrialWithItsLimits()
		{
			NetNotesLicenseManager manager = new NetNotesLicenseManager();
			Assert.True(manager.StaticLicense.IsTrial);
			Assert.Equal(NetNotesConstants.PageThresholdL, manager.StaticLicense.ThresholdValue1);
			Assert.Equal(NetNotesConstants.PageThresholdS, manager.StaticLicense.ThresholdValue2);

			// A wrong unlock code is refused: validation fails or gives a trial, and the code is not kept.
			Exception refused = Record.Exception(() => manager.GetPaidLicense(Convert.ToBase64String(new byte[128])));
			Assert.True(refused != null || manager.StaticLicense.IsTrial);
			Assert.Equal(string.Empty, manager.ProductUnlockCode);
			Assert.True(manager.DynamicLicense.IsTrial);
			Assert.False(manager.DynamicLicense.IsPaid);
		}
	}
}
