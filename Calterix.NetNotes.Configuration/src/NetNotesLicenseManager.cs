using System;
using System.ComponentModel;
using System.Configuration;
using System.Management;
using System.Windows.Forms;
using System.Security.Cryptography; 
using Microsoft.Win32;
using Calterix.Framework.Resources;
using Calterix.Framework.WinForms;
using Calterix.Framework.IO;
using Calterix.Framework.Licensing;
using Calterix.NetNotes.Resources;


namespace Calterix.NetNotes.Configuration
{
	[LicenseProvider(typeof(SignatureLicenseProvider))]
	[LicenseDomain(LicenseDomain.SimpleSignature)]
	public class NetNotesLicenseManager
	{
		#region Fields

		private RuntimeLicense _license = null;
		private static string _rsaPublicKey = null;

		#endregion

		#region Properties
		
		/// <summary>
		/// Gets or sets the user name
		/// </summary>
		public string UserName
		{
			get { return RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes", "UserName"); }
			set { RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes", "UserName", value); }
		}

		/// <summary>
		/// Gets or sets the user email.
		/// </summary>
		public string UserEmail
		{
			get { return RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes", "UserEmail"); }
			set { RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes", "UserEmail", value); }
		}

		/// <summary>
		/// Gets or sets the unlock code
		/// </summary>
		public string ProductUnlockCode
		{
			// A code never stored reads as empty (not null): the licence provider reads it with ToString().
			get { return RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes", "ProductUnlockCode") ?? string.Empty; }
			set { RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes", "ProductUnlockCode", value); }
		}

		/// <summary>
		/// Gets the RSA Public Key required to create licenses in Signature mode.
		/// </summary>
		public static string RSAPublicKey
		{
			get 
			{ 
				if (_rsaPublicKey == null)
				{
					// The registry value names come from the RSAParameters field names, so the
					// values are read from "Modulus" and "Exponent" under the Public Key subkey.
					// The XML they are placed in is the RSAKeyValue layout used by the .NET RSA
					// key classes. The result is cached for the life of the process, so later
					// registry changes are not picked up.
					string modulus = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes\\Public Key", typeof(RSAParameters).GetField("Modulus").Name);
					string exponent = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes\\Public Key", typeof(RSAParameters).GetField("Exponent").Name);
				
					_rsaPublicKey = string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent></RSAKeyValue>", modulus, exponent); 
				}
				return _rsaPublicKey; 
			}
		}

		/// <summary>
		/// Gets the registration code.
		/// </summary>
		public static string RegistrationCode
		{
			// The computer id comes first and the product id follows it directly, with no
			// separator between them.
			get { return ComputerId + ProductId; }
		}

		/// <summary>
		/// Gets the product id
		/// </summary>
		public static string ProductId
		{
			get { return NetNotesConstants.ProductId; }
		}

		/// <summary>
		/// Gets the computer id.
		/// </summary>
		public static string ComputerId
		{
			get 
			{ 
				// Uses the first processor's ProcessorId. If that is empty, it falls back to the
				// MAC address of the first IP-enabled network adapter, with colons removed, so
				// "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E". Returns an empty string when neither
				// source yields a value.
				string hardwareId = string.Empty;

				// Gets CPU id.
				ManagementClass mc = new ManagementClass("Win32_Processor");
				ManagementObjectCollection moc1 = mc.GetInstances();

				foreach(ManagementObject mo in moc1)
				{
					if (hardwareId.Length == 0)
					{
						hardwareId = mo.GetPropertyValue("ProcessorId").ToString();
					}
					
					// Destroy object
					mo.Dispose();
				}

				if (hardwareId.Length == 0)
				{
					// Gets MAC address id.
					mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
					ManagementObjectCollection moc2 = mc.GetInstances();

					foreach(ManagementObject mo in moc2)
					{
						if ((bool) mo["IPEnabled"] && hardwareId.Length == 0)
						{
							hardwareId = mo["MacAddress"].ToString();
						}
						
						// Destroy object
						mo.Dispose();
					}

					// Remove colons in the MAC address
					if (hardwareId.Length > 0)
					{
						hardwareId = hardwareId.Replace(":","");
					}
				}

				return hardwareId; 
			}
		}

		/// <summary>
		/// Gets the static runtime license.
		/// </summary>
		public RuntimeLicense StaticLicense
		{
			get 
			{
				if (_license == null)
				{
					_license = LicenseManager.Validate(typeof(NetNotesLicenseManager), this) as RuntimeLicense;
				}

				return _license; 
			}
		}

		/// <summary>
		/// Gets or sets the dynamic runtime license.
		/// </summary>
		public RuntimeLicense DynamicLicense
		{
			get 
			{
				if (_license == null)
				{
					_license = LicenseManager.Validate(typeof(NetNotesLicenseManager), this) as RuntimeLicense;
				}

				// A trial licence is validated again, so an unlock code stored since the last
				// check can turn it into a paid one. If it is still a trial, the saved user
				// details are cleared and the page thresholds are applied again.
				if (_license.IsTrial)
				{
					// In case the user has just obtained a paid unlock code
					RuntimeLicense paidLicense = LicenseManager.Validate(typeof(NetNotesLicenseManager), this) as RuntimeLicense;

					if (paidLicense.IsPaid)
					{
						_license = paidLicense;	
					}
					else
					{
						this.ProductUnlockCode = string.Empty;
						this.UserName = string.Empty;
						this.UserEmail = string.Empty;
						
						_license.ThresholdValue1 = NetNotesConstants.PageThresholdL;
						_license.ThresholdValue2 = NetNotesConstants.PageThresholdS;
					}
				}

				return _license; 
			}
			set { _license = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Constructs the NetNotesLicenseManager object, performs license validation check, and 
		/// takes the industry standard action if the license is invalid.
		/// </summary>
		public NetNotesLicenseManager()
		{
			// Validation runs on construction, so a trial licence starts with empty saved user
			// details and the trial page thresholds.
			_license = LicenseManager.Validate(typeof(NetNotesLicenseManager), this) as RuntimeLicense;
			
			if (_license.IsTrial)
			{
				this.ProductUnlockCode = string.Empty;
				this.UserName = string.Empty;
				this.UserEmail = string.Empty;
						
				_license.ThresholdValue1 = NetNotesConstants.PageThresholdL;
				_license.ThresholdValue2 = NetNotesConstants.PageThresholdS;
			}
		}

		/// <summary>
		/// Destructs the NetNotesLicenseManager object
		/// </summary>
		~NetNotesLicenseManager()
		{
			// The finalizer releases the licence object when the manager is collected.
			if (_license != null)
			{
				_license.Dispose();
				_license = null;
			}
		}

		/// <summary>
		/// Tries to obtain a paid license by performing a paid license verification
		/// check.
		/// </summary>
		public void GetPaidLicense(string productUnlockCode)
		{
			// Attempt to obtain a paid license using the new unlock code
			this.ProductUnlockCode = productUnlockCode;

			// The new unlock code must be stored before validating, because validation runs
			// against this instance. If validation throws, the code is cleared and the exception
			// is rethrown. If it yields a trial licence, the code is cleared as well.
			try
			{
				_license = LicenseManager.Validate(typeof(NetNotesLicenseManager), this) as RuntimeLicense;
			}
			catch(Exception ex)
			{
				// Remove the unlock code because it is invalid
				this.ProductUnlockCode = string.Empty;

				throw ex;
			}

			if (_license.IsTrial)
			{
				this.ProductUnlockCode = string.Empty;
			}
		}

		#endregion
	}
}
