using Calterix.Framework.Common;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// Exception raised for navigator tree node errors.
	/// </summary>
	public class NavigatorTreeNodeException : BaseApplicationException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigatorTreeNodeException"/> class.
		/// </summary>
		public NavigatorTreeNodeException() {}
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigatorTreeNodeException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public NavigatorTreeNodeException(string message) : base(message) {}
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigatorTreeNodeException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="inner">The inner.</param>
		public NavigatorTreeNodeException(string message, System.Exception inner) : base(message, inner) {}
	}
}
