/*
 * Generates one RSA key pair on construction and exposes it as two XML documents: the private one
 * with every key parameter, the public one with only modulus and exponent.
 */
using System.Xml;
using System.Security.Cryptography;

namespace Calterix.DevAssistant.Components
{
	/// <summary>
	/// This class generates a new rsa key pair.
	/// </summary>
	public class RSAKeyGenerator
	{
		#region Data members

		private XmlDocument _privateKey;
		private XmlDocument _publicKey;

		#endregion

		#region Construction and finalization

		public RSAKeyGenerator()
		{
			RSACryptoServiceProvider key = new RSACryptoServiceProvider();

			_privateKey = new XmlDocument();
			_publicKey = new XmlDocument();

			// Create xml-document from keys
			_privateKey.LoadXml(key.ToXmlString(true));
			// Both exports come from the same provider, so the two documents always describe one
			// key pair.
			_publicKey.LoadXml(key.ToXmlString(false));
		}

		#endregion

		#region Properties
		public XmlDocument PrivateKey
		{
			get { return _privateKey; }
		}

		public XmlDocument PublicKey
		{
			get { return _publicKey; }
		}
		#endregion
	}
}
