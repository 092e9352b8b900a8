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
    Application,

    /// <summary>Application whose unlock code is an RSA signature of the registration code; checked as Application.</summary>
    SimpleSignature = Application
  }
}
