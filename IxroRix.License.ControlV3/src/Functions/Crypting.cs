using IxroRix.License.Verifier;

namespace IxroRix.License.ControlV3.Functions
{
    /// <summary>
    /// The static form in which the licence forms call the encryption of the Verifier's Cryptographie.
    /// </summary>
    internal class Crypting
    {
        internal static string EncryptString(string Text, string CryptKey)
        {
            return new Cryptographie().EncryptString(Text, CryptKey);
        }

        internal static string base64Encode(string Text)
        {
            return Cryptographie.Base64Encode(Text);
        }
    }
}
