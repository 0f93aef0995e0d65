/*
 * Hashes a string with MD5 over its UTF-16 little-endian bytes and returns the 16-byte digest as
 * 32 uppercase hex characters.
 */
using System.Security.Cryptography;
using System.Text;

namespace Obsaro.Util
{
  public class HashHelper
  {
    public static string GetHashAsString(string strPwd)
    {
      MD5CryptoServiceProvider cryptoMd5 = new MD5CryptoServiceProvider();

      // hash the string passed in
      return ByteArrayToString(cryptoMd5.ComputeHash(StringToByteArray(strPwd)));
    }

    // converts string to byte array
    private static byte[] StringToByteArray(string str)
    {
      return UnicodeEncoding.Unicode.GetBytes(str);
    }

    // converts byte array to string
    private static string ByteArrayToString(byte[] arrByte)
    {
      StringBuilder oBuilder = new StringBuilder(arrByte.Length);
      for (int ixByte = 0; ixByte < arrByte.Length; ixByte++)
      {
        // X2 yields two uppercase hex digits per byte, keeping leading zeros, e.g. 10 becomes 0A.
        oBuilder.Append(arrByte[ixByte].ToString("X2"));
      }
      return oBuilder.ToString();
    }
  }
}
