using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;

namespace Calterix.Framework.Licensing
{
  public class SignatureLicenseProvider: LicenseProvider
  {
    public SignatureLicenseProvider()
    {
    }

    /// <summary>
    /// The licensed type must declare public RSAPublicKey, RegistrationCode and ProductUnlockCode
    /// properties and carry LicenseDomainAttribute, and the instance must be non-null. If any of
    /// these is missing, or a property value is null, a null dereference or a reflection error is
    /// thrown before any license decision.
    /// </summary>
    public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions)
    {
      // Se recogen las propiedades del licencia con las que se va a validar
      string rsaPublicKey = type.GetProperty("RSAPublicKey").GetValue(instance, null).ToString();
      string registrationCode = type.GetProperty("RegistrationCode").GetValue(instance, null).ToString();
      string productUnlockCode = type.GetProperty("ProductUnlockCode").GetValue(instance, null).ToString();
      // Se recoge el dominio de los atributos del control para determinar cuál 
      // es el el dominio funcional al que pertenece el componente que se está licenciando
      LicenseDomainAttribute licenseDomainAttribute =
          (LicenseDomainAttribute)Attribute.GetCustomAttribute(type, typeof(LicenseDomainAttribute));

      // Se compruba el modo de ejecución. Si es en runtime (UsageMode = LicenseUsageMode.Runtime) es 
      // exigible hacerlo con la licencia de negocio.
      // Si es en designtime (UsageMode = LicenseUsageMode.Designtime) 
      // se verifica con la licencia de desarrollo
      if (context.UsageMode == LicenseUsageMode.Runtime)
      {
        /* Se determinna el tipo de licencia según el dominio del componente
         * y del valor del código de desbloqueo */
        if (licenseDomainAttribute.LicenseDomain == LicenseDomain.Application)
        {
          // At runtime an empty registration or unlock code does not fail. It degrades to a Trial
          // license.
          if ((registrationCode != null) && (registrationCode.Length > 0) && (productUnlockCode != null) && (productUnlockCode.Length > 0))
          {
            ASCIIEncoding ASCIIEncoding = new ASCIIEncoding();
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            // The public key must be RSAKeyValue XML. An unlock code that is not valid Base64
            // throws a FormatException instead of yielding Trial.
            rsa.FromXmlString(rsaPublicKey);
            // Se valida el código de producto
            if (rsa.VerifyData(ASCIIEncoding.GetBytes(registrationCode), new SHA1CryptoServiceProvider(), Convert.FromBase64String(productUnlockCode)))
            {
              return new RuntimeLicense(type, LicenseType.Paid);
            }
            else
            {
              return new RuntimeLicense(type, LicenseType.Trial);
            }
          }
          else
          {
            return new RuntimeLicense(type, LicenseType.Trial);
          }
        }
        else
        {
          // Components outside the Application domain are always Paid at runtime, and no code is
          // checked.
          return new RuntimeLicense(type, LicenseType.Paid);
        }
      }
      else
      {
        // At design time, Application-domain components never receive a license.
        if (licenseDomainAttribute.LicenseDomain == LicenseDomain.Application)
        {
          if (allowExceptions)
          {
            throw new LicenseException(type, instance, "Wrong functionality domain");
          }
          else
          {
            return null;
          }
        }
        else if ((registrationCode != null) && (registrationCode.Length > 0) && (productUnlockCode != null) && (productUnlockCode.Length > 0))
        {
          ASCIIEncoding ASCIIEncoding = new ASCIIEncoding();
          RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
          rsa.FromXmlString(rsaPublicKey);
          if (rsa.VerifyData(ASCIIEncoding.GetBytes(registrationCode), new SHA1CryptoServiceProvider(), Convert.FromBase64String(productUnlockCode)))
          {
            // Design time has no Trial fallback. Only a verified signature produces a license.
            return new DesigntimeLicense(type, LicenseType.Paid);
          }
        }
        // Both a signature mismatch and empty codes end up here.
        if (allowExceptions)
        {
          throw new LicenseException(type, instance, "The product unlock code is invalid.");
        }
        else
        {
          // No se ha podido verificar la licencia y allowExceptions es falso
          return null;
        }
      }
    }
  }
}
