namespace Calterix.Framework.Licensing
{
  /// <summary>
  /// Enumerated tipo de datos LicenseType
  /// </summary>
  public enum LicenseType
  {
    /// <summary>Prueba.</summary>
    Trial,

    /// <summary>Normal.</summary>
    Paid
  }
}
