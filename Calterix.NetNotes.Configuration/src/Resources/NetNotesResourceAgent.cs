using Calterix.Framework.Resources;

namespace Calterix.NetNotes.Resources
{
	/// <summary>
	/// Names the resources that NetNotesConfigurationSettings.ResourceManager reads:
	/// "Calterix.NetNotes.Resources.NetNotes.resources" in this assembly.
	/// </summary>
	[Resource("NetNotes")]
	public class NetNotesResourceAgent
	{
	}
}
