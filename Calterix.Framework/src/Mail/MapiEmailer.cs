using System;
using System.Collections;
using System.IO;
using Mapi32;

namespace Calterix.Framework.Mail
{
	/// <summary>
	/// Builds a message (subject, body, recipients, attached files) and hands it to the user's mail
	/// program through Simple MAPI's MAPISendMail, with the program's compose dialog so the user
	/// can finish it. A failure is thrown as an exception.
	/// </summary>
	public class MapiEmailer
	{
		private string _subject = "";
		private string _body = "";
		private ArrayList _recipients = new ArrayList();
		private ArrayList _attachments = new ArrayList();

		public string Subject
		{
			get { return _subject; }
			set { _subject = value; }
		}

		public string Body
		{
			get { return _body; }
			set { _body = value; }
		}

		/// <summary>
		/// Adds a recipient: To, or Cc when carbonCopy is true. Without a display name the address
		/// is shown.
		/// </summary>
		public void AddRecipient(string address, string displayName, bool carbonCopy)
		{
			MapiRecipDesc recipient = new MapiRecipDesc();
			recipient.RecipClass = carbonCopy ? SimpleMapi.MAPI_CC : SimpleMapi.MAPI_TO;
			recipient.Name = displayName == null ? address : displayName;
			recipient.Address = "SMTP:" + address;
			_recipients.Add(recipient);
		}

		public void Attach(string filePath)
		{
			MapiFileDesc file = new MapiFileDesc();
			file.PathName = filePath;
			file.FileName = Path.GetFileName(filePath);
			_attachments.Add(file);
		}

		public void Send()
		{
			MapiMessage message = new MapiMessage();
			message.Subject = _subject;
			message.NoteText = _body;
			message.Recips = (MapiRecipDesc[])_recipients.ToArray(typeof(MapiRecipDesc));
			message.Files = (MapiFileDesc[])_attachments.ToArray(typeof(MapiFileDesc));

			int result = SimpleMapi.MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, SimpleMapi.MAPI_LOGON_UI | SimpleMapi.MAPI_DIALOG, 0);
			if (result != SimpleMapi.SUCCESS_SUCCESS)
			{
				throw new ApplicationException(string.Format("The mail program could not send the message (MAPI error {0}).", result));
			}
		}
	}
}
