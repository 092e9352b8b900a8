/*
 * Builds a ResourceManager from a marker type, whose ResourceAttribute supplies the base name,
 * then forwards string and object lookups to it.
 */
using System;
using System.Resources;
using System.Reflection;

namespace Calterix.Framework.Resources
{
	public class BaseResourceManager
	{
		private ResourceManager _resourceMgr;

		public BaseResourceManager(Type resourceAgentType)
		{
			ResourceAttribute att = Attribute.GetCustomAttribute(resourceAgentType, typeof(ResourceAttribute)) as ResourceAttribute;

			// The base name is qualified with the marker type's namespace, e.g. namespace
			// Calterix.App and base name Strings give Calterix.App.Strings, which is looked up in
			// that type's assembly.
			string baseName = string.Format("{0}.{1}", resourceAgentType.Namespace, att.ResourceBaseName);
			_resourceMgr = new ResourceManager(baseName, Assembly.GetAssembly(resourceAgentType));
		}

		public string GetString(string resourceId)
		{
			return _resourceMgr.GetString(resourceId);
		}

		public string GetString(string resourceId, object[] args)
		{
			string res = _resourceMgr.GetString(resourceId);
			res = string.Format(res, args);

			return res;
		}

		public object GetObject(string resourceId)
		{
			return _resourceMgr.GetObject(resourceId);
		}
	}
}
