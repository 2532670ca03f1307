/*
 * Encrypts strings to Base64 and back with a Rijndael key and IV derived once from a password, so
 * text only decrypts with an instance built from the same password. Encrypt appends padding that
 * starts with a fixed marker, and Decrypt cuts the text at that marker again. After Dispose the
 * algorithm is cleared and set to null, so neither method can be used.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Zeitplaner.Data
{
	public class DataEncoder : IDisposable
	{
		private RijndaelManaged myAlg;
		readonly string __saltValue = "SALT_PLACEHOLDER_VALUE";
		/// <summary>
		/// Encrypt's padding begins with this marker and Decrypt cuts at it, so changing it stops
		/// existing output from decrypting.
		/// </summary>
		private readonly string _startaddString = "0H2d8n!d7(4$döIF4Bd^d?]{7";
		private readonly string _additionString = "0H2d8n!d7(4$döIF4Bd^d?]{7" + "xaedwevasdf04asödlkfasjf98a4faöhreoga34hcafksdjf09qe3487tngqmcruga58n58cumaoe8csdfkajewjfcac4f32843uaoifjrc98z3n8zfcwaeawdihap0fcm0492738zucgmiccfkljdföa" + " seawufjwairef948u834mtcg niacemorixiwa4emorwaiuciarocwi4nutcomfirxaiwfco34xmfrnvraehgfsdkfs";

		public DataEncoder(string encodePassword)
		{
			myAlg = new RijndaelManaged();
			byte[] salt = Encoding.UTF8.GetBytes(__saltValue);
			var localPassword = new Rfc2898DeriveBytes(encodePassword, salt);
			// Key and IV are taken from one derived byte stream in this order, so swapping the two
			// lines changes both; the same password always yields the same key and IV.
			myAlg.Key = localPassword.GetBytes(myAlg.KeySize / 8);
			myAlg.IV = localPassword.GetBytes(myAlg.BlockSize / 8);
		}

		public string Encrypt(string textToEncrypt)
		{
			// Pads the text to 251 characters but always appends at least the whole marker: "abc"
			// gets 248 characters, and a 240-character text gets only the 25-character marker.
			textToEncrypt += _additionString.Substring(0, Math.Max(251 - textToEncrypt.Length, _startaddString.Length));
			MemoryStream msEncrypt = new MemoryStream();
			byte[] data = Encoding.UTF8.GetBytes(textToEncrypt);
			ICryptoTransform encryptor = myAlg.CreateEncryptor();
			CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);
			csEncrypt.Write(data, 0, data.Length);
			// Closing the CryptoStream writes the final padded block, which ToArray would miss if
			// it ran before this.
			csEncrypt.Close();
			string base64String = Convert.ToBase64String(msEncrypt.ToArray());
			msEncrypt.Close();
			return base64String;
		}

		public string Decrypt(string base64String)
		{
			MemoryStream msDecrypt = new MemoryStream(Convert.FromBase64String(base64String));
			ICryptoTransform decrypt = myAlg.CreateDecryptor();
			CryptoStream csDecrypt = new CryptoStream(msDecrypt, decrypt, CryptoStreamMode.Read);
			string inputString = new StreamReader(csDecrypt).ReadToEnd();
			csDecrypt.Close();
			msDecrypt.Close();
			// If the marker is missing, LastIndexOf returns -1 and Substring throws
			// ArgumentOutOfRangeException.
			inputString = inputString.Substring(0, inputString.LastIndexOf(_startaddString, StringComparison.OrdinalIgnoreCase));
			return inputString;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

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
	}
}
