using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.Reflection;

namespace Calterix.Tests
{
	/// <summary>
	/// The test host's config lacks a program's appSettings: while this lives, ConfigurationManager.AppSettings
	/// answers with AppSettings, which starts as the appSettings of the program's shipped exe.config (copied
	/// beside the tests); a test overrides only what must point at this machine (the update server's address,
	/// a temporary folder, an updater that would replace the test's own files). Every other section is read as before.
	/// </summary>
	internal sealed class ProgramSettings : IInternalConfigSystem, IDisposable
	{
		private static readonly FieldInfo ConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
		private readonly IInternalConfigSystem _inner;
		public readonly NameValueCollection AppSettings = new NameValueCollection();

		public ProgramSettings(Type program)
		{
			foreach (KeyValueConfigurationElement setting in ConfigurationManager.OpenExeConfiguration(program.Assembly.Location).AppSettings.Settings)
			{
				AppSettings[setting.Key] = setting.Value;
			}
			_inner = (IInternalConfigSystem)ConfigSystem.GetValue(null);
			ConfigSystem.SetValue(null, this);
		}

		public void Dispose()
		{
			ConfigSystem.SetValue(null, _inner);
		}

		public object GetSection(string key)
		{
			return key == "appSettings" ? AppSettings : _inner.GetSection(key);
		}

		public void RefreshConfig(string key)
		{
			_inner.RefreshConfig(key);
		}

		public bool SupportsUserConfig
		{
			get { return _inner.SupportsUserConfig; }
		}
	}
}
