using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Calterix.NetNotes;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;
using Microsoft.Win32;

namespace Calterix.Tests
{
	/// <summary>
	/// What the NetNotes tests share: each test has its own registry key (as
	/// NetNotesConfigurationSettings.WindowsBaseKey) and its own folder of libraries, starts
	/// NetNotes' MainForm as the program does, and runs its commands as the menus do.
	/// </summary>
	public abstract class NetNotesTestBase : IDisposable
	{
		private readonly string _keyName = "Software\\CalterixTests\\" + Guid.NewGuid().ToString("N");
		private readonly ArrayList _forms = new ArrayList();
		protected readonly string Root = Path.Combine(Path.GetTempPath(), "nn-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		// The MAPI stand-in writes the program's mail here.
		protected readonly string Mail;

		protected NetNotesTestBase()
		{
			NetNotesConfigurationSettings.WindowsBaseKey = Registry.CurrentUser.CreateSubKey(_keyName);
			Directory.CreateDirectory(Root);
			Mail = Root + "mail";
			Directory.CreateDirectory(Mail);
			Environment.SetEnvironmentVariable("CALTERIX_MAIL_DIR", Mail);
			// The program reads its cultures from its own .exe.config; the test host's config has
			// no SupportedCultures section, so the list that NetNotes ships is put in its place.
			SortedList cultures = new SortedList();
			cultures["en"] = "English";
			SetStatic(typeof(NetNotesConfigurationSettings), "_supportedCultures", cultures);
			// The recent libraries are cached from the registry: read them from this test's key.
			SetStatic(typeof(NetNotesConfigurationSettings), "_recentOpenedLibraries", null);
		}

		public void Dispose()
		{
			foreach (Form form in _forms)
			{
				form.Dispose();
			}
			Environment.SetEnvironmentVariable("CALTERIX_MAIL_DIR", null);
			NetNotesConfigurationSettings.WindowsBaseKey = Registry.CurrentUser;
			Registry.CurrentUser.DeleteSubKeyTree(_keyName, false);
			try { Directory.Delete(Root, true); } catch (IOException) { }
		}

		/// <summary>
		/// Starts NetNotes as its Main does and shows the window; the start opens the latest
		/// library (set with OpenAtStart).
		/// </summary>
		protected MainForm Start()
		{
			SetStatic(typeof(NetNotesConfigurationSettings), "_commandManager", null);
			MainForm form = new MainForm();
			_forms.Add(form);
			form.Show();
			// A window manager activates the shown window (Xvfb alone does not): while it is
			// active the library watcher leaves the program's own writes alone.
			Call(form, "OnActivated", EventArgs.Empty);
			Application.DoEvents();
			return form;
		}

		protected static void OpenAtStart(string libraryPath)
		{
			NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(libraryPath);
		}

		/// <summary>
		/// A library on disk made with NetNotes' own NavigatorTreeNode: a recycle bin, and a folder
		/// "Notes" holding the articles named, each with the text "Text of name".
		/// </summary>
		protected string MakeLibrary(string name, params string[] articles)
		{
			NavigatorTreeNode library = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.Library, name);
			library.LibraryRootPath = Root;
			NavigatorTreeNode bin = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.RecycleBin, "Recycle Bin");
			library.AddNode(bin, false, false);
			library.Save();
			bin.Save();
			NavigatorTreeNode folder = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.Folder, "Notes");
			library.AddNode(folder, false, false);
			folder.Save();
			library.Save();
			foreach (string article in articles)
			{
				NavigatorTreeNode node = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.Article, article);
				folder.AddNode(node, false, false);
				File.WriteAllText(node.Path, "<html><body>Text of " + article + "</body></html>", Encoding.Unicode);
				node.CreatedDateTime = node.ModifiedDateTime = File.GetLastWriteTime(node.Path);
			}
			folder.Save();
			return library.Path;
		}

		/// <summary>
		/// Runs a command as its menu item does: the statuses are updated, then it executes.
		/// </summary>
		protected static void Run(string command)
		{
			NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
			NetNotesConfigurationSettings.CommandManager.Commands[command].Execute();
			Application.DoEvents();
		}

		protected static NavigatorTreeNode Find(MainForm form, string relativePath)
		{
			NavigatorTreeNode library = form.CurrentLibraryNode;
			NavigatorTreeNode node = library.FindNodeByPathW(library.LibraryRootPath + relativePath.Replace('/', Path.DirectorySeparatorChar), true);
			if (node == null)
			{
				node = library.FindNodeByPathW(library.LibraryRootPath + relativePath.Replace('/', Path.DirectorySeparatorChar) + ".htm", true);
			}
			return node;
		}

		protected static void Select(MainForm form, NavigatorTreeNode node)
		{
			form.NavigatorTreeView.SelectedNode = node;
			Application.DoEvents();
		}

		protected static object Field(object target, string name)
		{
			return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		protected static object Call(object target, string name, params object[] args)
		{
			return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
		}

		private static void SetStatic(Type type, string name, object value)
		{
			type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
		}

		/// <summary>
		/// Answers the message boxes that come up while it is in use (as a user clicking the
		/// button), and keeps their texts.
		/// </summary>
		protected sealed class Answer : IDisposable
		{
			private readonly Timer _timer = new Timer();
			private readonly DialogResult _result;
			private Form _answered;
			public readonly ArrayList Texts = new ArrayList();
			public bool OnOtherThread;

			public Answer(DialogResult result)
			{
				_result = result;
				_timer.Interval = 50;
				_timer.Tick += new EventHandler(Tick);
				_timer.Start();
			}

			private void Tick(object sender, EventArgs e)
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.GetType().Name == "MessageBoxForm" && form.Visible && form != _answered)
					{
						Texts.Add(MessageText(form));
						_answered = form;
						OnOtherThread |= form.InvokeRequired;
						// A box that a worker thread shows is answered on that thread: under Mono,
						// closing it from this one can deadlock the two threads' X11 calls.
						if (form.InvokeRequired)
						{
							Form box = form;
							form.BeginInvoke(new MethodInvoker(delegate { box.DialogResult = _result; }));
						}
						else
						{
							form.DialogResult = _result;
						}
						return;
					}
				}
			}

			private static string MessageText(Form form)
			{
				FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				return text == null ? form.Text : (string)text.GetValue(form);
			}

			public void Dispose()
			{
				_timer.Dispose();
			}
		}
	}
}
