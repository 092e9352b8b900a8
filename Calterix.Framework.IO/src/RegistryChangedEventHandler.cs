namespace Calterix.Framework.IO
{
    /// <summary>
    /// Represents the method that handles changes to the registry.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A RegistryChangedEventArgs that contains the event data.</param>
    public delegate void RegistryChangedEventHandler(object sender, RegistryChangedEventArgs e);
}
