/*
 * Encrypts a string with an RSA public key given in the .NET XML key format. The XML is parsed
 * into public-only RSAParameters, the text is turned into UTF-8 bytes, and those bytes become the
 * returned ciphertext.
 */
using System.Security.Cryptography;
using System.Text;

namespace Obsaro.Util
{
    public static class EncryptionHelper
    {
        public static byte[] Encrypt(string password, string publicKey)
        {
            RSAParameters keyInfo = ExtractKeyInfo(publicKey);
            return Encrypt(password, keyInfo);
        }

        private static RSAParameters ExtractKeyInfo(string publicKey)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();

            rsa.FromXmlString(publicKey);
            return rsa.ExportParameters(false);
        }

        private static byte[] Encrypt(string dataToEncrypt, RSAParameters keyInfo)
        {
            return RSAEncrypt(new UTF8Encoding().GetBytes(dataToEncrypt), keyInfo);
        }

        private static byte[] RSAEncrypt(byte[] dataToEncrypt, RSAParameters keyInfo)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();

            rsa.ImportParameters(keyInfo);
            // false selects PKCS#1 v1.5 padding, so the input may be at most the key size in bytes
            // minus 11, and longer input throws.
            return rsa.Encrypt(dataToEncrypt, false);
        }
    }
}
