/*
 * Encrypts a password with an embedded RSA public key so that it can be stored in a file. The key
 * holds no private part, so nothing here can decrypt the result.
 */
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Zeitplaner.Data.ZplFile {
    static class CryptoHelper {
        static string _pubKeyString = "<?xml version=\"1.0\" encoding=\"utf-16\"?><RSAParameters xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><Exponent>AQAB</Exponent><Modulus>vWCdhI4McdD9kGFnu0OK2IQ7IwNsu9c7Dv8mKZckE0I8oRi3hkUCaX1r+uLcxzi0PFW42bk4goyWtgU6SlEbKfP+nyZ4eL1tl/Dk7rjLAzlZC3Z93h5WnQJJJPILcD2F59lEQAuviqy8gWwZM8i95wR7OKnBLASbwJC1TNsdgokSKRbeKIf8zBhFUmXzkHDsgvVD+l/ExB9WkKfXkfeS/t2q49gSMMTRQaHyXFj4D00h3G8uLPW+u/PR0FgbLpOQ/kH9ZaKfI9EMY7p23+d5PUyAtE3MywFNStYlXAXoidfHADUAMmRm7GHqjpJWashUVvXiN6bRMFXRM2IHeWl1Gw==</Modulus></RSAParameters>";

        /// <summary>
        /// The key XML is deserialized on every call. Passing true selects OAEP padding, so the
        /// same text gives different bytes each time, and input longer than the key size in bytes
        /// minus 42 throws.
        /// </summary>
        internal static byte[] EncryptPwdForFile(string textToEncrypt) {
            byte[] plaintext;

            plaintext = System.Text.Encoding.UTF8.GetBytes(textToEncrypt);

            StringReader sr = new StringReader(_pubKeyString);
            XmlSerializer xs = new XmlSerializer(typeof(RSAParameters));
            RSAParameters key = (RSAParameters)xs.Deserialize(sr);

            RSACryptoServiceProvider c = new RSACryptoServiceProvider();
            c.ImportParameters(key);
            byte[] encrypted = c.Encrypt(plaintext, true);

            return encrypted;
        }

    }
}
