namespace Calterix.Framework.IO
{
    using System;

    /// <summary>
    /// <para>Specifies the changes to report.</para>
    /// </summary>
    [Serializable, Flags]
    public enum RegistryChangeNotifyFilters
    {
        /// <summary>
        /// Values match the Win32 REG_NOTIFY_CHANGE_* constants, so a combination can be passed to
        /// the native notify call unchanged.
        /// </summary>
        Key      = 0x0001, // REG_NOTIFY_CHANGE_NAME 
        Attributes = 0x0002, // REG_NOTIFY_CHANGE_ATTRIBUTES 
        Value      = 0x0004, // REG_NOTIFY_CHANGE_LAST_SET 
        Security   = 0x0008, // REG_NOTIFY_CHANGE_SECURITY 
    }
}
