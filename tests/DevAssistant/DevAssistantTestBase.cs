using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Calterix.DevAssistant;
using Calterix.DevAssistant.Configuration;
using Microsoft.Win32;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// What the DevAssistant tests share: a registry key of their own (as
	/// DevAssistantConfigurationSettings.WindowsBaseKey), a folder of their own, and MainForm
	/// started as Main starts it. The settings are static, so these tests run one at a time.
	/// </summary>
	[Collection("DevAssistant")]
	public abstract class DevAssistantTestBase : IDisposable
	{
		private readonly string _keyName = "Software\\CalterixTests\\DA" + Guid.NewGuid().ToString("N");
		private readonly ArrayList _forms = new ArrayList();
		protected readonly string Root = Path.Combine(Path.GetTempPath(), "da-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

		protected DevAssistantTestBase()
		{
			DevAssistantConfigurationSettings.WindowsBaseKey = Registry.CurrentUser.CreateSubKey(_keyName);
			Directory.CreateDirectory(Root);
			// The test host's config has no SupportedCultures section: the list that
			// Calterix.DevAssistant.exe.config ships is put in its place.
			SortedList cultures = new SortedList();
			cultures["en"] = "English";
			SetStatic(typeof(DevAssistantConfigurationSettings), "_supportedCultures", cultures);
			// The settings keep what they read in static fields: each test reads its own key afresh.
			SetStatic(typeof(DevAssistantOptionSettings), "_defaultRegexLibrary", string.Empty);
			SetStatic(typeof(DevAssistantOptionSettings), "_defaultThumbailImageWidth", -1);
			SetStatic(typeof(DevAssistantOptionSettings), "_defaultThumbailImageHeight", -1);
			SetStatic(typeof(DevAssistantConfigurationSettings), "_lastOpenedRegexLibrary", null);
			DevAssistantConfigurationSettings.ApplyCulture(DevAssistantConfigurationSettings.CurrentCulture);
			// Mono's file dialog opens on the Desktop when the folder it showed last (an earlier test's) is
			// gone, and stops on an error message if there is no Desktop folder.
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			// The tools keep their history beside the program: each test starts as a first start does.
			File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resource Manager/ResourceManager.history"));
			File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Thumbnail Image Maker/ThumbnailImageMaker.history"));
		}

		public void Dispose()
		{
			foreach (Form form in _forms)
			{
				form.Dispose();
			}
			DevAssistantConfigurationSettings.WindowsBaseKey = Registry.CurrentUser;
			Registry.CurrentUser.DeleteSubKeyTree(_keyName, false);
			try { Directory.Delete(Root, true); } catch (IOException) { }
		}

		/// <summary>
		/// Starts DevAssistant as Main does and shows the window, which opens the last tool used.
		/// </summary>
		protected MainForm Start(string lastTool)
		{
			DevAssistantOptionSettings.LastAccessedApplication = lastTool;
			// The default library is looked for beside the assembly that asks; the test runner
			// shadow-copies assemblies, so the one beside the program is named as Options would.
			DevAssistantOptionSettings.DefaultRegexLibrary = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Regular Expression Checker/DevAssistant.regexlib");
			// Each MainForm registers its commands anew; a fresh manager holds only the last one's.
			SetStatic(typeof(DevAssistantConfigurationSettings), "_commandManager", null);
			MainForm form = new MainForm();
			_forms.Add(form);
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// Runs a command as its menu item does: the statuses are updated, then it executes.
		/// </summary>
		protected static void Run(string command)
		{
			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
			DevAssistantConfigurationSettings.CommandManager.Commands[command].Execute();
		}

		/// <summary>
		/// Answers the next file dialog as a user would: types the name made from the one it offers,
		/// then clicks Open or Save.
		/// </summary>
		internal static DialogDriver<Form> ChooseFile(Func<string, string> name)
		{
			return new DialogDriver<Form>(delegate(Form dialog)
			{
				FileDialog files = Get<FileDialog>(dialog, "owner");
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				ComboBox box = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(files);
				box.Text = name(box.Text);
				typeof(FileDialog).GetMethod("OnClickOpenSaveButton", flags).Invoke(files, new object[] { null, EventArgs.Empty });
			}, "DialogForm");
		}

		protected static T Get<T>(object target, string field)
		{
			return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
		}

		protected static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
		}

		protected static void SetStatic(Type type, string field, object value)
		{
			type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
		}

		protected string Stored(string subKey, string name)
		{
			return Calterix.Framework.IO.RegistryManager.RetrieveRegistry(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant" + subKey, name);
		}
	}

	[CollectionDefinition("DevAssistant", DisableParallelization = true)]
	public class DevAssistantCollection
	{
	}
}
