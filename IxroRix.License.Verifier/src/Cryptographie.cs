/*
 * Wraps DES in ECB mode with zero padding behind string methods. The key is forced to eight
 * characters and the ciphertext is Base64-encoded twice. Decryption reverses both layers and
 * strips the trailing NUL characters that the padding leaves. A decryption error comes back as the
 * exception message in place of the plaintext.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace IxroRix.License.Verifier
{
	public class Cryptographie
	{
		private Encoding encoding;

		/// <summary>
		/// Defaults to UTF-8 on first read and stores it in the field, so reading the property also
		/// initialises the field.
		/// </summary>
		private Encoding Encoding
		{
			get
			{
				if (encoding == null)
				{
					encoding = Encoding.UTF8;
				}
				return encoding;
			}
			set
			{
				this.encoding = value;
			}
		}

		#region Encrypt
		public string EncryptString(string Text, string CryptKey)
		{
			// Left-pads with '0' and truncates to exactly eight characters, the DES key size:
			// "abc" becomes "00000abc" and "abcdefghij" becomes "abcdefgh".
			string theKey = CryptKey.PadLeft(8, '0').Substring(0, 8);
			string strReturn = string.Empty;

			strReturn = Encrypt3DES(Text, theKey);

			return strReturn;
		}

		public static string Base64Encode(string Text)
		{
			Encoding TheEncoder = Encoding.UTF8;
			
			byte[] b = TheEncoder.GetBytes(Text);

			return Convert.ToBase64String(b);
		}

		private string Encrypt3DES(string strString, string CryptKey)
		{
			DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
			cryptoProvider.Key = Encoding.GetBytes(CryptKey);
			cryptoProvider.Mode = CipherMode.ECB;
			cryptoProvider.Padding = PaddingMode.Zeros;

			ICryptoTransform ct = cryptoProvider.CreateEncryptor();
			// Reads the field directly; it is set only because the Encoding property was read
			// earlier, when the key was assigned.
			byte[] input = this.encoding.GetBytes(strString);

			// The ciphertext is Base64-encoded, and that text is then Base64-encoded again as
			// UTF-8.
			return Base64Encode(Convert.ToBase64String(ct.TransformFinalBlock(input, 0, input.Length)));
		}
		#endregion

		#region Decrypt
		public string DecryptString(string Text, string DeryptKey)
		{
			try
			{
				string theKey = DeryptKey.PadLeft(8, '0').Substring(0, 8);
				string strReturn = string.Empty;

				strReturn = Decrypt3DES(Text, theKey);

				// Zero padding fills the last block with NUL bytes, which decode to NUL
				// characters; removing them recovers the text.
				strReturn = strReturn.Replace("\0", "");

				return strReturn;
			}
			catch (Exception e)
			{
				return e.Message.ToString();
			}
		}
		public static string Base64Decode(string theBaseString)
		{
			byte[] b = Convert.FromBase64String(theBaseString);

			return Encoding.UTF8.GetString(b);
		}

		private string Decrypt3DES(string strString, string CryptKey)
		{
			try
			{
				DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
				cryptoProvider.Key = Encoding.UTF8.GetBytes(CryptKey);
				cryptoProvider.Mode = CipherMode.ECB;
				cryptoProvider.Padding = PaddingMode.Zeros;

				ICryptoTransform ct = cryptoProvider.CreateDecryptor();

				byte[] input = Convert.FromBase64String(Base64Decode(strString));

				return Encoding.UTF8.GetString(ct.TransformFinalBlock(input, 0, input.Length));
			}
			catch (Exception e)
			{
				return e.Message.ToString();
			}
		}
		#endregion
	}
}
