/*
 * Removes characters not allowed in XML 1.0 text, and returns an empty string for null or empty
 * input.
 */
using System;
using System.Linq;
using System.Text;

namespace DrariVia.IXModelPDF
{
    internal class XMLUtilities
    {
        internal static string StripIllegalXMLChars(string text)
        {
            if (String.IsNullOrEmpty(text))
            {
                return String.Empty;
            }

            StringBuilder builder = new StringBuilder();
            foreach (Char c in text)
            {
                // Keeps tab, line feed, carriage return and the ranges XML 1.0 allows within the
                // basic plane. Surrogates fall outside both ranges, so characters above U+FFFF are
                // dropped, as are U+FFFE and U+FFFF.
                if(c == '\x9' || c == '\xA' || c == '\xD' || (c >=	'\x20' && c <= '\xD7FF') || (c >= '\xE000' && c <= '\xFFFD'))
                {
                    builder.Append(c);
                }
            }

            return builder.ToString();
        }

    }
}
