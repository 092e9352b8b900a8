namespace Calterix.DevAssistant.Configuration
{
	/// <summary>
	/// This static class stores the static and read-only values used in Calterix DevAssistant.
	/// </summary>
	public class DevAssistantConstants
	{
		#region Button Size

		/// <summary>
		/// Default button height, used when the resource "Button.Height" cannot be read.
		/// </summary>
		public static int ButtonHeight = 28;

		/// <summary>
		/// Default width of a wide button, used when the resource "Button.Width1" cannot be read.
		/// </summary>
		public static int ButtonWidth1 = 96;

		/// <summary>
		/// Default width of a narrow button, used when the resource "Button.Width2" cannot be read.
		/// </summary>
		public static int ButtonWidth2 = 38;

		#endregion

		#region Visual Style Checkbox Field

		/// <summary>
		/// Traditional Visual Styles definition
		/// </summary>
		public static string TraditionalVisualStyleDefinition = 
			"<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n" + 
			"<assembly xmlns=\"urn:schemas-microsoft-com:asm.v1\" manifestVersion=\"1.0\">\r\n" +
			"</assembly>";

		/// <summary>
		/// XP Visual Styles
		/// </summary>
		public static string XPVisualStyleDefinition = 
			"<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n" + 
			"<assembly xmlns=\"urn:schemas-microsoft-com:asm.v1\" manifestVersion=\"1.0\">\r\n" + 
				"<dependency>\r\n" +
					"<dependentAssembly>\r\n" +
						"<assemblyIdentity type=\"win32\" name=\"Microsoft.Windows.Common-Controls\" version=\"6.0.0.0\" processorArchitecture=\"X86\" publicKeyToken=\"6595b64144ccf1df\" language=\"*\"/>\r\n" +
					"</dependentAssembly>\r\n" +
				"</dependency>\r\n" +
			"</assembly>";

		#endregion
	}
}
