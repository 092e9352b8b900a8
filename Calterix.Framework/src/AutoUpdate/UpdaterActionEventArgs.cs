using System;

namespace Calterix.Framework.AutoUpdate
{
	public delegate void UpdaterActionEventHandler(object sender, UpdaterActionEventArgs e);

	/// <summary>
	/// Names the application an updater event is about and what the server offers for it.
	/// </summary>
	public class UpdaterActionEventArgs : EventArgs
	{
		private string _applicationName;
		private ServerInformation _serverInformation;

		public UpdaterActionEventArgs(string applicationName, ServerInformation serverInformation)
		{
			_applicationName = applicationName;
			_serverInformation = serverInformation;
		}

		public string ApplicationName
		{
			get { return _applicationName; }
		}

		public ServerInformation ServerInformation
		{
			get { return _serverInformation; }
		}
	}
}
