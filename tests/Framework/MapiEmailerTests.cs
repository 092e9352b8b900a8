using System;
using System.IO;
using Calterix.Framework.Mail;
using Xunit;

namespace Calterix.Tests
{
	public class MapiEmailerTests
	{
		[Fact]
		public void SendHandsTheWholeMessageToTheMailClient()
		{
			string folder = Path.Combine(Path.GetTempPath(), "mail-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string attachment = Path.Combine(folder, "library.zip");
			File.WriteAllText(attachment, "zipped library");
			Environment.SetEnvironmentVariable("CALTERIX_MAIL_DIR", folder);
			try
			{
				MapiEmailer emailer = new MapiEmailer();
				emailer.Subject = "Error Report - NetNotes 2.0";
				emailer.Body = "Exception type: System.IO.IOException";
				emailer.AddRecipient("support@vendor.example", null, false);
				emailer.Attach(attachment);

				emailer.Send();

				string[] mails = Directory.GetFiles(folder, "*.eml");
				Assert.Single(mails);
				string eml = File.ReadAllText(mails[0]);
				Assert.Contains("To: support@vendor.example\r\n", eml);
				Assert.Contains("Subject: Error Report - NetNotes 2.0\r\n", eml);
				Assert.Contains("Exception type: System.IO.IOException", eml);
				Assert.Contains("filename=\"library.zip\"", eml);
				Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(attachment)), eml);
			}
			finally
			{
				Environment.SetEnvironmentVariable("CALTERIX_MAIL_DIR", null);
				Directory.Delete(folder, true);
			}
		}
	}
}
