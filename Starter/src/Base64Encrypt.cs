/*
 * Converts text to and from Base64 through UTF-8: the public Encrypt and Decrypt fix UTF-8 and
 * hand off to private overloads that accept any Encoding.
 */
using System;
using System.Text;

namespace Starter
{
    class Base64Encrypt
    {
        public static string Encrypt(string encryptText)
        {
            return Encrypt(System.Text.Encoding.UTF8, encryptText);
        }

        private static string Encrypt(Encoding encodeType, string encryptText)
        {
            string buffer = string.Empty;
            // For example, "hi" gives the bytes 0x68 0x69, which become "aGk=" below.
            byte[] strArr = encodeType.GetBytes(encryptText);
            try
            {
                buffer = Convert.ToBase64String(strArr);
            }
            catch
            {
                buffer = encryptText;
            }
            return buffer;
        }

        public static string Decrypt(string decryptText)
        {
            return Decrypt(System.Text.Encoding.UTF8, decryptText);
        }

        private static string Decrypt(Encoding encodeType, string decryptText)
        {
            string buffer = string.Empty;
            // This runs before the try, so malformed Base64 throws to the caller instead of
            // returning the input.
            byte[] strArr = System.Convert.FromBase64String(decryptText);
            try
            {
                buffer = encodeType.GetString(strArr);
            }
            catch
            {
                buffer = decryptText;
            }
            return buffer;
        }
    }
}
