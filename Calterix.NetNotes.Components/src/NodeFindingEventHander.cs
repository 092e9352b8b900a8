using Calterix.Framework.Resources;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// Reports the progress of a search through a navigator tree.
	/// </summary>
	public delegate void NodeFindingEventHander(object sender, StatusChangedEventArgs e);
}
