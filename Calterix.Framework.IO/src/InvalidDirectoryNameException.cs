using System;

namespace Calterix.Framework.IO
{
	/// <summary>
	/// Thrown when a folder name or path holds characters that it may not hold.
	/// </summary>
	public class InvalidDirectoryNameException : ApplicationException
	{
		public InvalidDirectoryNameException(string message) : base(message)
		{
		}
	}
}
