using System;
using Calterix.Framework.Common;

namespace Calterix.DevAssistant.Components
{
	/// <summary>
	/// Thrown if some kind of exception happens inside the custom tree node.
	/// </summary>
	public class DevAssistantTreeNodeException : BaseApplicationException
	{
		#region Constructors
		/// <summary>
		/// Standard constructor set matching the BaseApplicationException overloads, so callers can
		/// wrap an inner exception.
		/// </summary>
		public DevAssistantTreeNodeException()
			: base()
		{}
		public DevAssistantTreeNodeException(string message)
			: base(message)
		{}
		public DevAssistantTreeNodeException(string message, Exception inner)
			: base(message, inner)
		{}
		#endregion
	}
}
