/*
 * Rebuilds the Base64 text from an entered licence string and decrypts it with Rijndael, using the
 * key and IV held in the instance and the library's default mode and padding.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;

namespace Zeitplaner.WinApp
{
    class Encryptor
    {
        private readonly byte[] key = new byte[32] /* KEY_PLACEHOLDER */;
        private readonly byte[] iv = new byte[16] /* IV_PLACEHOLDER */;

        public string Decrypt(string toDecrypt)
        {
            // Each removal shifts later characters, so these three calls drop the characters at
            // original positions 6, 13 and 20. A 25-character key becomes 22 characters, and the
            // appended padding brings it to 24, a valid Base64 length.
            toDecrypt = toDecrypt.Remove(6, 1);
            toDecrypt = toDecrypt.Remove(12, 1);
            toDecrypt = toDecrypt.Remove(18, 1);
            toDecrypt = toDecrypt + "==";

            byte[] data = Convert.FromBase64String(toDecrypt);

            using (var rijndael = new RijndaelManaged())
            {
                rijndael.IV = iv;
                rijndael.Key = key;

                using (var memoryStream = new MemoryStream(data))
                {
                    using (var decryptor = rijndael.CreateDecryptor())
                    {
                        using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                        {
                            using (var reader = new StreamReader(cryptoStream))
                            {
                                // Short inputs make Remove throw, and bad Base64 or padding makes
                                // decryption throw; callers catch these.
                                return reader.ReadToEnd();
                            }
                        }
                    }
                }
            }
        }
    }
}
