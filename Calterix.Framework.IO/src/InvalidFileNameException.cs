using System;

namespace Calterix.Framework.IO
{
	/// <summary>
	/// Thrown when a file name or path holds characters that it may not hold.
	/// </summary>
	public class InvalidFileNameException : ApplicationException
	{
		public InvalidFileNameException(string message) : base(message)
		{
		}
	}
}
