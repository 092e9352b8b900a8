using Calterix.Framework.Resources;

namespace Calterix.DevAssistant.Resources
{
	/// <summary>
	/// Marks the assembly and base name of the DevAssistant texts and images: BaseResourceManager
	/// reads "Calterix.DevAssistant.Resources.DevAssistant" from the assembly holding this class.
	/// </summary>
	[Resource("DevAssistant")]
	public class DevAssistantResourceAgent
	{
	}
}
