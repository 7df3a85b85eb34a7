/*
 * Turns a string into Base64 text of its ASCII bytes and back again. DecryptString reverses
 * EncryptString, and EmailUtil uses it to read its stored password.
 */
using System;
using System.Text;

namespace SoltaLix.Utilities
{
    public class CryptoUtils
    {
        internal static string EncryptString(string  strToEncrypt)
        {
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(strToEncrypt));
        }

        internal static string DecryptString(string strToDecrypt)
        {
            return Encoding.ASCII.GetString(Convert.FromBase64String(strToDecrypt));
        }
    }
}
