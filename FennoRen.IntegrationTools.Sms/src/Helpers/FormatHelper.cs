/*
 * Escapes text for use as URI data, so that the sub-delimiters Uri.EscapeDataString can leave
 * unescaped are escaped too.
 */
using System;
using System.Text;

namespace FennoRen.IntegrationTools.Sms.Helpers
{
    public static class FormatHelper
    {
        private static readonly char[] Rfc3986ReservedChars = { '!', '*', '\'', '(', ')' };

        /// <summary>
        /// Escapes a value as RFC 3986 asks, including the characters Uri.EscapeDataString leaves.
        /// </summary>
        public static string EscapeUriDataStringRfc3986(string value)
        {
            var escaped = new StringBuilder(Uri.EscapeDataString(value));
            foreach (char reserved in Rfc3986ReservedChars)
            {
                // Uri.HexEscape writes uppercase hex, so '*' becomes "%2A"; a character
                // EscapeDataString already escaped is not found here, and nothing changes.
                escaped.Replace(reserved.ToString(), Uri.HexEscape(reserved));
            }
            return escaped.ToString();
        }
    }
}
