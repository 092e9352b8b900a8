using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.Reflection;

namespace Calterix.Tests
{
	/// <summary>
	/// The test host's config lacks a program's appSettings: while this lives, the ones its
	/// exe.config ships are read in their place (ConfigurationManager.AppSettings answers with
	/// AppSettings); every other section is read as before.
	/// </summary>
	internal sealed class ProgramSettings : IInternalConfigSystem, IDisposable
	{
		private static readonly FieldInfo ConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
		private readonly IInternalConfigSystem _inner;
		public readonly NameValueCollection AppSettings = new NameValueCollection();

		public ProgramSettings()
		{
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
