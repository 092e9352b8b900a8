/*
 * Declares the handler type for ResourceGenerator's progress and error messages.
 */
namespace Calterix.Framework.Resources
{
	public delegate void StatusChangedEventHander(object sender, StatusChangedEventArgs args);
}
