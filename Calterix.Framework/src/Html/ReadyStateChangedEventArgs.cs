using System;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// The document's new ready state: "loading", then "complete" once it can be used.
	/// </summary>
	public class ReadyStateChangedEventArgs : EventArgs
	{
		private string _readyState;

		public ReadyStateChangedEventArgs(string readyState)
		{
			_readyState = readyState;
		}

		public string ReadyState
		{
			get { return _readyState; }
		}
	}
}
