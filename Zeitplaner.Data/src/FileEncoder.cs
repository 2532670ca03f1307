/*
 * Writes text to a file encrypted with Rijndael and reads it back. The constructor derives key and
 * IV from a password and a fixed salt with Rfc2898DeriveBytes, so only an encoder built from the
 * same password can decrypt a file. Encrypt writes a plain marker, a CryptoHelper-encrypted
 * password, the marker again and then the cipher text. Decrypt skips that header and returns the
 * plain text. Both methods need the instance not yet disposed.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using Zeitplaner.Data.ZplFile;

namespace Zeitplaner.Data
{
    public class FileEncoder : IDisposable
    {
        private RijndaelManaged myAlg = null;
        private readonly string __saltValue = "SALT_PLACEHOLDER";
        /// <summary>
        /// Marker written as plain UTF-8 at the start of every encrypted file and again after the
        /// stored password.
        /// </summary>
        private readonly string __startBytes = "[[Zeitplaner4 encrypted file]]";
        public FileEncoder(string encodePassword)
        {
            myAlg = new RijndaelManaged();
            byte[] byte_salt = UTF8Encoding.UTF8.GetBytes(this.__saltValue);
            Rfc2898DeriveBytes pwd = new Rfc2898DeriveBytes(encodePassword, byte_salt);
            // Key and IV come in that order from one derivation stream, so swapping these lines
            // changes both and no earlier file would decrypt.
            myAlg.Key = pwd.GetBytes(myAlg.KeySize / 8);
            myAlg.IV = pwd.GetBytes(myAlg.BlockSize / 8);
        }

        /// <summary>
        /// The pwd argument only goes into the header via CryptoHelper; the content itself is
        /// encrypted with the key from the constructor's password.
        /// </summary>
        public void Encrypt(string fileName, string textToEncrypt, string pwd)
        {
            // FileMode.Create truncates an existing file of the same name.
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                byte[] byteArr;
                // dem Dateistream den Text der einfach signalisiert, dass diese Datei verschlüsselt wurde 
                byteArr = UTF8Encoding.UTF8.GetBytes(__startBytes);
                fs.Write(byteArr, 0, byteArr.Length);

                //encripted password for encrypted file
                byte[] pwdArr = CryptoHelper.EncryptPwdForFile(pwd);
                fs.Write(pwdArr, 0, pwdArr.Length);

                // dem Dateistream den Text der einfach signalisiert, dass diese Datei verschlüsselt wurde 
                fs.Write(byteArr, 0, byteArr.Length);

                //encrypt text
                //als Bytearray umwandeln
                byte[] textbytes = UTF8Encoding.UTF8.GetBytes(textToEncrypt);
                
                // Verschlüsselungsobjekt 
                using (ICryptoTransform ct = myAlg.CreateEncryptor())
                {
                    // Stream erstellen 
                    using (CryptoStream cs_in = new CryptoStream(fs, ct, CryptoStreamMode.Write))
                    {
                        // Disposing the CryptoStream writes the final padded block and also closes
                        // fs.
                        cs_in.Write(textbytes, 0, textbytes.Length);
                    }
                }
            }
        }

        public string Decrypt(string fileName)
        {

            using (Stream inputFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // Without a stored password, the cipher text starts right after the single marker.
                int dataStart = __startBytes.Length;
                //check if an encrypted password exists
                byte[] pwdBytes = new byte[316];
                inputFileStream.Read(pwdBytes, 0, 316);
                string passwordText = UTF8Encoding.UTF8.GetString(pwdBytes);
                int indexOfStart = passwordText.LastIndexOf(__startBytes);
                if (indexOfStart > 0)
                {
                    //data start is after start bytes + pwd + 2nd start bytes
                    dataStart = 316;
                }

                // Position is set explicitly because the header read above may already have moved
                // past the cipher text's start.
                inputFileStream.Position = dataStart;

                // Crypto-Transform-Objekt 
                using (ICryptoTransform ct = myAlg.CreateDecryptor())
                {
                    // Stream erstellen 
                    using (CryptoStream cs_out = new CryptoStream(inputFileStream, ct, CryptoStreamMode.Read))
                    {
                        using (StreamReader sr = new StreamReader(cs_out))
                        {
                            // Returns the decrypted bytes read as text, which is the string
                            // Encrypt was given.
                            return sr.ReadToEnd();
                        }
                    }
                }
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clear releases the algorithm's key material, and nulling myAlg makes a second Dispose do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing) 
        {
            if (disposing) 
            {
                if (myAlg != null) 
                {
                    myAlg.Clear();
                    myAlg = null;
                }
            } 
        }
        #endregion
    }
}
