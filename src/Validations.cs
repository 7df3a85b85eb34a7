/*
 * Checks email and web address strings.
 */
using System.Windows.Forms;
using System;

namespace SoltaLix.Utilities
{
    public static class Validations
    {
        public static bool IsValidEmail(string email)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                // Requiring the parsed address to equal the input rejects forms such as a display
                // name with an address in angle brackets; parse failures, including null or empty,
                // return false.
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsValidUrl(string urlString)
        {
            Uri uriResult;
            return Uri.TryCreate(urlString, UriKind.Absolute, out uriResult)
                && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
        }
    }
}
