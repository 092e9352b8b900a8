// Stand-in for WMI (System.Management), which Mono does not implement. It answers the two WMI
// classes that NetNotesLicenseManager.ComputerId reads, Win32_Processor and
// Win32_NetworkAdapterConfiguration, from this machine's own hardware: the processor id is
// rebuilt from /proc/cpuinfo the way WMI builds it from CPUID on x86 (feature flags EDX, then the
// signature EAX, in hex); a processor without CPUID gives an empty id. Adapters come from
// System.Net.NetworkInformation; an adapter without a hardware address has no MacAddress.
// Compiled into Calterix.NetNotes.Configuration (see its csproj), so its types are internal.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;

namespace System.Management
{
	internal class ManagementClass
	{
		private string _path;

		public ManagementClass(string path)
		{
			_path = path;
		}

		public ManagementObjectCollection GetInstances()
		{
			switch (_path)
			{
				case "Win32_Processor":
					return new ManagementObjectCollection(Processors());
				case "Win32_NetworkAdapterConfiguration":
					return new ManagementObjectCollection(NetworkAdapterConfigurations());
				default:
					throw new NotSupportedException("The WMI stand-in does not answer the class " + _path + ".");
			}
		}

		// Linux flag names of the CPUID leaf 1 EDX bits, by bit number (null: reserved bit).
		private static readonly string[] EdxFlags = {
			"fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", null, "sep", "mtrr", "pge", "mca", "cmov",
			"pat", "pse36", "pn", "clflush", null, "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe" };

		private static List<ManagementObject> Processors()
		{
			// One instance per physical package ("physical id"), described by its first logical cpu.
			List<ManagementObject> processors = new List<ManagementObject>();
			List<string> packages = new List<string>();
			foreach (Dictionary<string, string> cpu in CpuInfo())
			{
				string package;
				if (!cpu.TryGetValue("physical id", out package)) package = "0";
				if (packages.Contains(package)) continue;
				packages.Add(package);

				Dictionary<string, object> properties = new Dictionary<string, object>();
				properties["ProcessorId"] = ProcessorId(cpu);
				processors.Add(new ManagementObject(properties));
			}
			return processors;
		}

		private static List<Dictionary<string, string>> CpuInfo()
		{
			List<Dictionary<string, string>> cpus = new List<Dictionary<string, string>>();
			Dictionary<string, string> cpu = null;
			if (!File.Exists("/proc/cpuinfo")) return cpus;
			foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
			{
				int colon = line.IndexOf(':');
				if (colon < 0) continue;
				string name = line.Substring(0, colon).Trim();
				if (name == "processor" || cpu == null)
				{
					cpu = new Dictionary<string, string>();
					cpus.Add(cpu);
				}
				cpu[name] = line.Substring(colon + 1).Trim();
			}
			return cpus;
		}

		private static string ProcessorId(Dictionary<string, string> cpu)
		{
			string familyText, modelText, steppingText, flagsText, vendor;
			if (!cpu.TryGetValue("cpu family", out familyText) || !cpu.TryGetValue("model", out modelText)
				|| !cpu.TryGetValue("flags", out flagsText))
			{
				return string.Empty;
			}
			if (!cpu.TryGetValue("stepping", out steppingText)) steppingText = "0";
			cpu.TryGetValue("vendor_id", out vendor);

			// Undo the kernel's display family and model to get the CPUID signature fields.
			int displayFamily = int.Parse(familyText);
			int displayModel = int.Parse(modelText);
			int family = displayFamily >= 15 ? 15 : displayFamily;
			int extFamily = displayFamily >= 15 ? displayFamily - 15 : 0;
			bool extendedModel = family == 15 || (family == 6 && vendor == "GenuineIntel");
			int model = extendedModel ? displayModel & 0xF : displayModel;
			int extModel = extendedModel ? displayModel >> 4 : 0;
			uint eax = (uint)((int.Parse(steppingText) & 0xF) | (model << 4) | (family << 8) | (extModel << 16) | (extFamily << 20));

			uint edx = 0;
			List<string> flags = new List<string>(flagsText.Split(' '));
			for (int bit = 0; bit < EdxFlags.Length; bit++)
			{
				if (EdxFlags[bit] != null && flags.Contains(EdxFlags[bit])) edx |= 1u << bit;
			}

			return edx.ToString("X8") + eax.ToString("X8");
		}

		private static List<ManagementObject> NetworkAdapterConfigurations()
		{
			List<ManagementObject> adapters = new List<ManagementObject>();
			foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;

				Dictionary<string, object> properties = new Dictionary<string, object>();
				byte[] address = adapter.GetPhysicalAddress().GetAddressBytes();
				bool hasAddress = false;
				foreach (byte b in address) hasAddress |= b != 0;
				properties["MacAddress"] = hasAddress ? BitConverter.ToString(address).Replace('-', ':') : null;
				properties["IPEnabled"] = adapter.OperationalStatus == OperationalStatus.Up
					&& adapter.GetIPProperties().UnicastAddresses.Count > 0;
				adapters.Add(new ManagementObject(properties));
			}
			return adapters;
		}
	}

	internal class ManagementObjectCollection : IEnumerable
	{
		private List<ManagementObject> _objects;

		internal ManagementObjectCollection(List<ManagementObject> objects)
		{
			_objects = objects;
		}

		public IEnumerator GetEnumerator()
		{
			return _objects.GetEnumerator();
		}
	}

	internal class ManagementObject : IDisposable
	{
		private Dictionary<string, object> _properties;

		internal ManagementObject(Dictionary<string, object> properties)
		{
			_properties = properties;
		}

		public object this[string propertyName]
		{
			get { return GetPropertyValue(propertyName); }
		}

		public object GetPropertyValue(string propertyName)
		{
			return _properties[propertyName];
		}

		public void Dispose()
		{
		}
	}
}
