// Stand-in for the MAPI mail client: Simple MAPI's MAPISendMail (mapi32.dll) and the mail
// program behind it, which these machines lack. It takes the message that MAPI would be handed
// and keeps it as a readable .eml file (recipients, subject, body, attachments) in the folder
// named by the environment variable CALTERIX_MAIL_DIR, by default ~/CalterixMail.
using System;
using System.IO;
using System.Text;

namespace Mapi32
{
	/// <summary>A recipient as Simple MAPI takes it (MapiRecipDesc).</summary>
	public class MapiRecipDesc
	{
		public int RecipClass;
		public string Name;
		public string Address;
	}

	/// <summary>An attached file as Simple MAPI takes it (MapiFileDesc).</summary>
	public class MapiFileDesc
	{
		public string PathName;
		public string FileName;
	}

	/// <summary>A message as Simple MAPI takes it (MapiMessage).</summary>
	public class MapiMessage
	{
		public string Subject;
		public string NoteText;
		public MapiRecipDesc[] Recips = new MapiRecipDesc[0];
		public MapiFileDesc[] Files = new MapiFileDesc[0];
	}

	public sealed class SimpleMapi
	{
		public const int SUCCESS_SUCCESS = 0;
		public const int MAPI_E_FAILURE = 2;
		public const int MAPI_E_ATTACHMENT_NOT_FOUND = 11;
		public const int MAPI_ORIG = 0;
		public const int MAPI_TO = 1;
		public const int MAPI_CC = 2;
		public const int MAPI_LOGON_UI = 0x1;
		public const int MAPI_DIALOG = 0x8;

		private SimpleMapi()
		{
		}

		/// <summary>
		/// The folder the stand-in mail client keeps its messages in.
		/// </summary>
		public static string MailFolder
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable("CALTERIX_MAIL_DIR");
				if (folder == null || folder.Length == 0)
				{
					folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CalterixMail");
				}
				return folder;
			}
		}

		/// <summary>
		/// Keeps the message as an .eml file; returns SUCCESS_SUCCESS, or a MAPI error code when an
		/// attachment is missing or the file cannot be written. With MAPI_DIALOG a mail program
		/// would let the user finish the message first; the stand-in keeps it as handed.
		/// </summary>
		public static int MAPISendMail(IntPtr session, IntPtr uiParam, MapiMessage message, int flags, int reserved)
		{
			foreach (MapiFileDesc file in message.Files)
			{
				if (!File.Exists(file.PathName))
				{
					return MAPI_E_ATTACHMENT_NOT_FOUND;
				}
			}
			try
			{
				Directory.CreateDirectory(MailFolder);
				string path = Path.Combine(MailFolder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".eml");
				File.WriteAllText(path, ToEml(message), new UTF8Encoding(false));
				return SUCCESS_SUCCESS;
			}
			catch (IOException)
			{
				return MAPI_E_FAILURE;
			}
			catch (UnauthorizedAccessException)
			{
				return MAPI_E_FAILURE;
			}
		}

		private static string ToEml(MapiMessage message)
		{
			StringBuilder eml = new StringBuilder();
			string to = Recipients(message, MAPI_TO);
			string cc = Recipients(message, MAPI_CC);
			eml.Append("Date: ").Append(DateTime.UtcNow.ToString("r")).Append("\r\n");
			eml.Append("From: ").Append(Environment.UserName).Append("@localhost\r\n");
			if (to.Length > 0)
			{
				eml.Append("To: ").Append(to).Append("\r\n");
			}
			if (cc.Length > 0)
			{
				eml.Append("Cc: ").Append(cc).Append("\r\n");
			}
			eml.Append("Subject: ").Append(Header(message.Subject)).Append("\r\n");
			eml.Append("MIME-Version: 1.0\r\n");
			string text = (message.NoteText == null ? "" : message.NoteText).Replace("\r\n", "\n").Replace("\n", "\r\n") + "\r\n";
			if (message.Files.Length == 0)
			{
				eml.Append("Content-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n").Append(text);
				return eml.ToString();
			}
			string boundary = "----=_Part_" + Guid.NewGuid().ToString("N");
			eml.Append("Content-Type: multipart/mixed; boundary=\"").Append(boundary).Append("\"\r\n\r\n");
			eml.Append("--").Append(boundary).Append("\r\n");
			eml.Append("Content-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n").Append(text);
			foreach (MapiFileDesc file in message.Files)
			{
				string name = file.FileName != null && file.FileName.Length > 0 ? file.FileName : Path.GetFileName(file.PathName);
				eml.Append("--").Append(boundary).Append("\r\n");
				eml.Append("Content-Type: application/octet-stream; name=\"").Append(Header(name)).Append("\"\r\n");
				eml.Append("Content-Transfer-Encoding: base64\r\n");
				eml.Append("Content-Disposition: attachment; filename=\"").Append(Header(name)).Append("\"\r\n\r\n");
				eml.Append(Base64Lines(File.ReadAllBytes(file.PathName)));
			}
			eml.Append("--").Append(boundary).Append("--\r\n");
			return eml.ToString();
		}

		private static string Recipients(MapiMessage message, int recipClass)
		{
			StringBuilder list = new StringBuilder();
			foreach (MapiRecipDesc recip in message.Recips)
			{
				if (recip.RecipClass != recipClass)
				{
					continue;
				}
				if (list.Length > 0)
				{
					list.Append(", ");
				}
				string address = recip.Address != null && recip.Address.StartsWith("SMTP:") ? recip.Address.Substring(5) : recip.Address;
				if (recip.Name != null && recip.Name.Length > 0 && recip.Name != address)
				{
					list.Append(Header(recip.Name)).Append(" <").Append(address).Append(">");
				}
				else
				{
					list.Append(address);
				}
			}
			return list.ToString();
		}

		/// <summary>Plain ASCII stays as it is; other text is written as an RFC 2047 word.</summary>
		private static string Header(string text)
		{
			if (text == null)
			{
				return "";
			}
			foreach (char c in text)
			{
				if (c > 126 || c < 32)
				{
					return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "?=";
				}
			}
			return text;
		}

		private static string Base64Lines(byte[] data)
		{
			return Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks) + "\r\n";
		}
	}
}
