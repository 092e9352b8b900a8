/*
 * Marks a class with the resource base name that BaseResourceManager joins to the class's
 * namespace.
 */
using System;

namespace Calterix.Framework.Resources
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ResourceAttribute : Attribute
	{
		private string _resourceBaseName;

		public string ResourceBaseName
		{
			get
			{
				return _resourceBaseName;
			}
			set
			{
				_resourceBaseName = value;
			}
		}

		public ResourceAttribute(string resourceBaseName)
		{
			_resourceBaseName = resourceBaseName;
		}
	}
}
