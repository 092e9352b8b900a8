using System;

namespace Calterix.Framework.IO
{
    /// <summary>
    /// Specifies changes to a registry key that are watched for.
    /// </summary>
    [Flags]
    public enum RegistryChangeNotifyFilter
    {
        /// <summary>
        /// Notify the caller of changes to the name of a key.
        /// </summary>
        Key = 0x00000001,

        /// <summary>
        /// Notify the caller of changes to attributes of a key.
        /// </summary>
        Attribute = 0x00000002,

        /// <summary> 
        /// Notify the caller of changes to the last-write time of a key.
        /// </summary>
        Value = 0x00000004,

        /// <summary>
        /// Notify the caller of changes to the security descriptor of a key.
        /// </summary>
        Security = 0x00000008
    }
}
