namespace Calterix.Framework.Licensing
{
  /// <summary>
  /// Enumerated tipo de datos LicenseDomain
  /// </summary>
  public enum LicenseDomain
  {
    /// <summary>Framework.</summary>
    Framework,

    /// <summary>Aplicación.</summary>
    Application
  }
}
