using System;

namespace Calterix.Framework.Licensing
{
  /// <summary>
  /// Anotación que se enlaza con un componente de forma que se pueda saber el dominio funcional al que pertenece
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
  public class LicenseDomainAttribute : Attribute
  {
    #region Miembros internos
    // Dominio funcional al que pertenece el control
    private LicenseDomain _licenseDomain;
    #endregion

    #region Propiedades
    /// <summary>
    /// Obtiene el dominio funcional que consistirá en el valor del atributo
    /// </summary>
    public LicenseDomain LicenseDomain
    {
      get
      {
        return _licenseDomain;
      }
    }
    #endregion

    #region Constructores
    /// <summary>
    /// Inicializa una nueva instancia a partir del dominio funcional
    /// </summary>
    /// <param name="licenseDomain">Dominio funcional</param>
    public LicenseDomainAttribute(LicenseDomain licenseDomain)
    {
      // The domain is fixed at construction because the property has no setter. The attribute is
      // inherited, so a subclass without its own annotation reports its base class's domain.
      this._licenseDomain = licenseDomain;
    }
    #endregion
  }
}
