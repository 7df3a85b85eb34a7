using System;
using System.Text;

namespace SoltaLix.Utilities
{
    public class CryptoUtils
    {
        internal static string EncryptString(string  strToEncrypt)
        {
            byte[] byt = System.Text.Encoding.ASCII.GetBytes(strToEncrypt);

            string encryptedConnectionString = Convert.ToBase64String(byt);
            return (encryptedConnectionString);
        }

        internal static string DecryptString(string strToDecrypt)
        {
            byte[] byt = Convert.FromBase64String(strToDecrypt);
            string connectionString = System.Text.Encoding.ASCII.GetString(byt);
            return (connectionString);

        }
    }
}
