/*
 * Tests NetNotes attachments: a local file attached through the link dialog, one downloaded from a
 * local web server, and one saved out to disk. StartWithArticle builds a library whose article
 * Beta holds a single link, then starts the program with Beta open. ClickOn places the editor's
 * caret on a link, and a command then opens the matching dialog, which the test drives through its
 * private members. AttachmentAfterRestart closes the form and starts a new one, so the attachment
 * is checked as read back from the library on disk.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Calterix.NetNotes;
using Calterix.NetNotes.Components;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// NetNotes' attachments: attach a local file through the link dialog, download a
	/// linked file into the article, save an attachment to disk; each read back after a restart.
	/// </summary>
	[Collection("NetNotes registry")]
	public class NetNotesAttachmentTests : NetNotesTestBase
	{
		/// <summary>
		/// Set by StartWithArticle, so it must run before any helper or assertion that builds a
		/// path under the library.
		/// </summary>
		private string _library;

		private MainForm StartWithArticle(string body)
		{
			_library = MakeLibrary("Work", "Beta");
			// Overwrites the "Text of Beta" page that MakeLibrary wrote, before the start, so the
			// program loads the link's markup.
			File.WriteAllText(Path.Combine(_library, "Notes/Beta.htm"), "<html><body>" + body + "</body></html>", Encoding.Unicode);
			OpenAtStart(_library);
			MainForm form = Start();
			// Selecting the article opens it in the editor, which the clicks and commands that
			// follow act on.
			Select(form, Find(form, "Work/Notes/Beta"));
			return form;
		}

		private static RichTextBox View(MainForm form)
		{
			// The editor's private _view field, whose text and character positions ClickOn uses to
			// find a link.
			return (RichTextBox)typeof(Calterix.Framework.Html.WinHtmlEditor).GetField("_view", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form.ArticleEditor);
		}

		/// <summary>Clicks on the text in the article (the mouse is released over it).</summary>
		private static void ClickOn(MainForm form, string text)
		{
			RichTextBox view = View(form);
			// Index + 1 aims at the second character, inside the link: for "report" at index 0 the
			// point is at character 1. The extra pixels below place the click inside the glyph
			// rather than on its edge.
			System.Drawing.Point point = view.GetPositionFromCharIndex(view.Text.IndexOf(text) + 1);
			// OnMouseUp is invoked directly, so the view handles a left-button release at that
			// point without any real mouse input.
			typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X + 1, point.Y + 2, 0) });
		}

		private Attachment AttachmentAfterRestart(MainForm form)
		{
			// Start reopens the latest library recorded by OpenAtStart, so the new form reads the
			// article back from disk.
			form.Close();
			form = Start();
			NavigatorTreeNode article = Find(form, "Work/Notes/Beta");
			Assert.Single(article.Attachments);
			return article.Attachments[0];
		}

		/// <summary>Clicks on the link's text, types into the link dialog's box and presses OK.</summary>
		private static void EditLink(MainForm form, string text, string box, string typed)
		{
			ClickOn(form, text);
			using (new DialogDriver<EditAttachmentLinkDialog>(delegate(EditAttachmentLinkDialog dialog)
			{
				((TextBox)Field(dialog, box)).Text = typed;
				// The handler does the dialog's work; DialogResult is then set to OK, which closes
				// the modal dialog.
				Call(dialog, "_okButton_Click", dialog, EventArgs.Empty);
				dialog.DialogResult = DialogResult.OK;
			}))
			{
				Run("EditAttachmentLink");
			}
		}

		private MainForm AttachReport()
		{
			// The link points at a web address at first; typing a local path into the new-link box
			// turns it into an attachment.
			MainForm form = StartWithArticle("<a href=\"http://example.com/\">report</a>");
			string file = Path.Combine(Root, "report.txt");
			File.WriteAllText(file, "data");
			// The link is edited with the editor in edit mode.
			Run("ViewEditMode");
			EditLink(form, "report", "_newLinkTextBox", file);
			return form;
		}

		[Fact]
		public void ALinkToALocalFileBecomesAnAttachment()
		{
			MainForm form = AttachReport();
			Assert.Equal("data", File.ReadAllText(Path.Combine(_library, "Notes/Beta/report.txt")));
			// The article's markup must now carry a CalterixNetNotes- name on the attached link.
			Assert.Contains("CalterixNetNotes-", File.ReadAllText(Path.Combine(_library, "Notes/Beta.htm")));
			Assert.Equal("Beta/report.txt", AttachmentAfterRestart(form).Uri);
		}

		[Fact]
		public void AnAttachmentIsRenamed()
		{
			MainForm form = AttachReport();
			// Driven for any MessageBoxForm, so Shown tells whether an error box came up during
			// the rename.
			using (DialogDriver<Form> error = new DialogDriver<Form>(box => { }, "MessageBoxForm"))
			{
				EditLink(form, "report", "_nameTextBox", "summary.txt");
				Assert.False(error.Shown);
			}
			Assert.Equal("data", File.ReadAllText(Path.Combine(_library, "Notes/Beta/summary.txt")));
			Assert.False(File.Exists(Path.Combine(_library, "Notes/Beta/report.txt")));
			Assert.Equal("Beta/summary.txt", AttachmentAfterRestart(form).Uri);
		}

		[Fact]
		public void ALinkedFileIsDownloadedIntoTheArticleUnderItsOwnName()
		{
			HttpListener server = new HttpListener();
			// Fixed loopback port; the link below must name the same one.
			server.Prefixes.Add("http://127.0.0.1:18765/");
			server.Start();
			// Answers two requests in turn, each with the same 300-byte body.
			ThreadPool.QueueUserWorkItem(delegate
			{
				HttpListenerContext context = server.GetContext();
				// Sent with no length, and longer than the progress bar's first maximum (100).
				byte[] data = Encoding.ASCII.GetBytes("remote data".PadRight(300, '.'));
				context.Response.OutputStream.Write(data, 0, data.Length);
				context.Response.Close();
				context = server.GetContext();
				context.Response.OutputStream.Write(data, 0, data.Length);
				context.Response.Close();
			});
			try
			{
				MainForm form = StartWithArticle("<a href=\"http://127.0.0.1:18765/files/paper.txt\">paper</a>");
				ClickOn(form, "paper");
				// The editor's view is shown again from its own thread, not the download's.
				bool otherThread = false;
				// The |= keeps a single repaint from a worker thread recorded even if later
				// repaints come from the UI thread.
				View(form).Invalidated += delegate { otherThread |= View(form).InvokeRequired; };
				Answer answer = new Answer(DialogResult.OK);
				using (answer)
				using (new DialogDriver<DownloadAttachmentDialog>(delegate(DownloadAttachmentDialog dialog)
				{
					Call(dialog, "_okButton_Click", dialog, EventArgs.Empty);
					Thread thread = (Thread)Field(dialog, "_downloadThread");
					// Pumps messages every 10 ms until the download thread ends, so any work that
					// thread hands to the UI thread can run meanwhile.
					while (thread.IsAlive)
					{
						Application.DoEvents();
						Thread.Sleep(10);
					}
				}))
				{
					// On a link that is not yet an attachment, this command brings up the download
					// dialog.
					Run("SaveAttachmentAs");
				}
				Assert.False(otherThread);
				// The dialog's message is shown from its own thread too.
				Assert.Single(answer.Texts);
				Assert.False(answer.OnOtherThread);
				// The file takes its name from the last segment of the URL, paper.txt.
				Assert.Equal("remote data".PadRight(300, '.'), File.ReadAllText(Path.Combine(_library, "Notes/Beta/paper.txt")));
				Assert.Contains("href=\"Beta/paper.txt\"", File.ReadAllText(Path.Combine(_library, "Notes/Beta.htm")));
				Assert.Equal(AttachmentType.File, AttachmentAfterRestart(form).AttachmentType);
			}
			finally
			{
				// Runs even when an assertion fails, so the listener and its port are freed.
				server.Close();
			}
		}

		[Fact]
		public void AnAttachmentIsSavedToDisk()
		{
			// The link already carries a CalterixNetNotes- name and a relative href, and memo.txt
			// is written at that href.
			MainForm form = StartWithArticle("<a name=\"CalterixNetNotes-1\" href=\"Beta/memo.txt\">memo</a>");
			Directory.CreateDirectory(Path.Combine(_library, "Notes/Beta"));
			File.WriteAllText(Path.Combine(_library, "Notes/Beta/memo.txt"), "memo text");
			string target = Path.Combine(Root, "saved.txt");
			ClickOn(form, "memo");
			using (new DialogDriver<Form>(delegate(Form dialog)
			{
				// The save-as dialog held by the main form; its private file-name box and
				// save-button handler are set and called below.
				FileDialog files = (FileDialog)Field(form, "_saveAsFileDialog");
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(files)).Text = target;
				typeof(FileDialog).GetMethod("OnClickOpenSaveButton", flags).Invoke(files, new object[] { null, EventArgs.Empty });
			}, "DialogForm"))
			{
				Run("SaveAttachmentAs");
			}
			Assert.Equal("memo text", File.ReadAllText(target));
		}
	}
}
