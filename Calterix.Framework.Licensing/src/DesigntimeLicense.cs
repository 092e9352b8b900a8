using System;
using System.ComponentModel;

namespace Calterix.Framework.Licensing
{
  /// <summary>
  /// Representa una licencia utilizada en tiempo de diseño de un control en particular.
  /// </summary>
  public class DesigntimeLicense : License
  {
    #region Miembros internos
    // Tipo de control licenciado
    private Type _type;

    // Instancia del control licenciado
    private Object _instance;

    // Tipo de licenciamiento utilizado (Trial o Paid)
    private LicenseType _licenseType;

    // Fecha de expiración absoluta de la licencia
    private DateTime _absoluteExpirationDateTime;

    // Fecha de expiración relativa de la licencia
    private DateTime _relativeExpirationDateTime;

    // Valor umbral restricción 1
    Object _thresholdValue1;

    // Valor umbral restricción 2
    Object _thresholdValue2;

    // Valor umbral restricción 3
    Object _thresholdValue3;

    // Valor umbral restricción 4
    Object _thresholdValue4;

    // Valor umbral restricción 5
    Object _thresholdValue5;

    // Valor umbral restricción 6
    Object _thresholdValue6;
    #endregion

    #region Propiedades
    /// <summary>
    /// Obtiene o establece la fecha de expiración absoluta de una licencia
    /// </summary>
    public DateTime AbsoluteExpirationDateTime
    {
      get
      {
        // Nothing in this class sets or checks this date. It stays DateTime.MinValue until a
        // caller assigns one.
        return _absoluteExpirationDateTime;
      }
      set
      {
        _absoluteExpirationDateTime = value;
      }
    }

    /// <summary>
    /// Obtiene o establece la fecha de expiración relativa de una licencia
    /// </summary>
    public DateTime RelativeExpirationDateTime
    {
      get
      {
        // Nothing in this class sets or checks this date. It stays DateTime.MinValue until a
        // caller assigns one.
        return _relativeExpirationDateTime;
      }
      set
      {
        _relativeExpirationDateTime = value;
      }
    }

    /// <summary>
    /// Valor umbral de restricción 1.
    /// Número máximo de clientes licenciables para un paquete en concreto.
    /// </summary>
    public Object ThresholdValue1
    {
      get
      {
        // Thresholds are untyped and unchecked. They are null until assigned, and any range or
        // type rule must be enforced by whoever reads them.
        return _thresholdValue1;
      }
      set
      {
        _thresholdValue1 = value;
      }
    }

    /// <summary>
    /// Valor umbral de restricción 2.
    /// Número máximo de items del catálogo licenciados para un paquete en concreto.
    /// </summary>
    public Object ThresholdValue2
    {
      get
      {
        return _thresholdValue2;
      }
      set
      {
        _thresholdValue2 = value;
      }
    }

    /// <summary>
    /// Valor umbral de restricción 3.
    /// Número máximo de fabricantes licenciados para un paquete en concreto.
    /// </summary>
    public Object ThresholdValue3
    {
      get
      {
        return _thresholdValue3;
      }
      set
      {
        _thresholdValue3 = value;
      }
    }

    /// <summary>
    /// Valor umbral de restricción 4.
    /// Número máximo de distribuidores licenciados para un paquete en concreto.
    /// </summary>
    public Object ThresholdValue4
    {
      get
      {
        return _thresholdValue4;
      }
      set
      {
        _thresholdValue4 = value;
      }
    }

    /// <summary>
    /// Valor umbral de restricción 5.
    /// Número máximo de máquinas para un paquete en concreto.
    /// </summary>
    public Object ThresholdValue5
    {
      get
      {
        return _thresholdValue5;
      }
      set
      {
        _thresholdValue5 = value;
      }
    }

    /// <summary>
    /// Valor umbral de restricción 6.
    /// Número máximo de usuarios concurrentes licenciados para una máquina en concreto.
    /// </summary>
    public Object ThresholdValue6
    {
      get
      {
        return _thresholdValue6;
      }
      set
      {
        _thresholdValue6 = value;
      }
    }
    #endregion

    #region Constructores
    /// <summary>
    /// Inicializa una nueva instancia de la clase a partir de un tipo de control
    /// </summary>
    /// <param name="type">Tipo de control</param>    
    public DesigntimeLicense(Type type)
    {
      // A type is required because LicenseKey is built from its GUID. Rejecting null here keeps
      // the key getter from failing later.
      if (type == null)
      {
        throw new NullReferenceException("The licensed type reference may not be null.");
      }

      // This overload leaves the license type at its default, Trial, because Trial is the first
      // member of LicenseType.
      this._type = type;
    }

    /// <summary>
    /// Inicializa una nueva instancia de la clase a partir de un tipo de control y de un tipo de licencia
    /// </summary>
    /// <param name="type">Tipo de control</param>
    /// <param name="licenseType">Tipo de licencia</param>
    public DesigntimeLicense(Type type, LicenseType licenseType)
    {
      if (type == null)
      {
        throw new NullReferenceException("The licensed type reference may not be null.");
      }

      this._type = type;
      // The license type is stored as given. This class never compares it with anything.
      this._licenseType = licenseType;
    }

    /// <summary>
    /// Inicializa una nueva instancia de la clase a partir de un tipo de clase, una instancia y un tipo de licencia
    /// </summary>
    /// <param name="type">Tipo de control</param>
    /// <param name="instance">Instancia del control</param>
    /// <param name="licenseType">Tipo de licencia</param>
    public DesigntimeLicense(Type type, Object instance, LicenseType licenseType)
    {
      if (type == null)
      {
        throw new NullReferenceException("The licensed type reference may not be null.");
      }

      // Only this overload demands an instance. The other two leave the instance reference null.
      if (instance == null)
      {
        throw new NullReferenceException("The licensed instance reference may not be null.");
      }

      this._type = type;
      this._instance = instance;
      this._licenseType = licenseType;
    }
    #endregion

    #region Métodos sobrescritos
    /// <summary>
    /// Obtiene una clave única que almacena la información de una licencia
    /// </summary>

    public override String LicenseKey
    {
      get
      {
        // The key depends on the licensed type alone. Every instance and both license types of the
        // same control therefore share one key.
        return _type.GUID.ToString();
      }
    }

    /// <summary>
    /// Libera todos los recursos utilizados por la clase DesigntimeLicense
    /// </summary>
    public override void Dispose()
    {
    }
    #endregion
  }
}
