using System;

namespace Calterix.Framework.IO
{
	/// <summary>
	/// Data of a RegistryChangedEventHandler event.
	/// </summary>
	public class RegistryChangedEventArgs : EventArgs
	{
	}
}
