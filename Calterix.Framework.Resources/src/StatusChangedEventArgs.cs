/*
 * Carries the progress or error text that ResourceGenerator sends to StatusChanged handlers.
 */
using System;

namespace Calterix.Framework.Resources
{
	public class StatusChangedEventArgs : EventArgs
	{
		private string _message;
		
		public string Message
		{
			get
			{
				return _message;
			}
		}

		public StatusChangedEventArgs()
		{
		}

		public StatusChangedEventArgs(string message)
		{
			_message = message;
		}
	}
}
