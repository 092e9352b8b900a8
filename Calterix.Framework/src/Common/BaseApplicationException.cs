using System;
using System.Text;

namespace Calterix.Framework.Common
{
	/// <summary>
	/// Base of the application's own exceptions; ExportException writes any exception out as text.
	/// </summary>
	public class BaseApplicationException : ApplicationException
	{
		public BaseApplicationException()
			: base()
		{
		}

		public BaseApplicationException(string message)
			: base(message)
		{
		}

		public BaseApplicationException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Returns the exception and each inner exception in turn (type, message, source, stack
		/// trace), the first at the given level, each inner one indented a level deeper.
		/// </summary>
		public static string ExportException(Exception ex, int level)
		{
			StringBuilder text = new StringBuilder();
			for (Exception current = ex; current != null; current = current.InnerException, level++)
			{
				string indent = new string(' ', level * 4);
				if (current != ex)
				{
					text.Append(indent).Append("Inner exception").Append(Environment.NewLine);
				}
				text.Append(indent).Append("Exception type: ").Append(current.GetType().FullName).Append(Environment.NewLine);
				text.Append(indent).Append("Message: ").Append(current.Message).Append(Environment.NewLine);
				text.Append(indent).Append("Source: ").Append(current.Source).Append(Environment.NewLine);
				text.Append(indent).Append("Stack trace:").Append(Environment.NewLine);
				if (current.StackTrace != null)
				{
					foreach (string line in current.StackTrace.Split('\n'))
					{
						text.Append(indent).Append(line.TrimEnd('\r')).Append(Environment.NewLine);
					}
				}
			}
			return text.ToString();
		}
	}
}
