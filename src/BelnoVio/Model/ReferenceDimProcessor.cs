/*
 * Normalizes the text of a reference dimension. Empty text is returned as it is. Otherwise the
 * text gets brackets added or removed according to the DecorateNominals setting, is trimmed, loses
 * its first "ref" in any letter case, and has all spaces removed. The result is both returned and
 * written back through the ref parameter. Both bracket helpers accept ( or { as an opener and ) or
 * } as a closer, and look for the round form first.
 */
using System;
using System.Text;
using BelnoVio.Properties;

namespace BelnoVio.Model
{
    internal class ReferenceDimProcessor
    {
        internal static string processReferenceDimension(ref string text)
        {
            if (text.Length == 0)
            {
                return text;
            }

            // Example: with DecorateNominals set, "12.5 REF" becomes "(12.5 REF)" and ends as
            // "(12.5)"; with it unset, no brackets are found and the result is "12.5".
            text = Settings.Default.DecorateNominals ? AddBraces(text) : RemoveBraces(text);
            text = text.Trim();
            int queryIndex = text.IndexOf("ref", StringComparison.InvariantCultureIgnoreCase);

            if (queryIndex != -1)
            {
                text = text.Remove(queryIndex, 3);
            }

            text = text.Replace(" ", string.Empty);
            return text;
        }

        internal static string AddBraces(string text)
        {
            text = text.Trim();
            int openIndex = ReferenceDimProcessor.GetOpenIndex(text);
            int closeIndex = ReferenceDimProcessor.GetCloseIndex(text);

            // Only a missing side is added: "5)" and "(5" both become "(5)". Text that already has
            // both an opener and a closer is returned trimmed but otherwise unchanged, wherever
            // those brackets sit.
            if (openIndex == -1 && closeIndex == -1)
            {
              System.Text.StringBuilder newText = new StringBuilder();
                newText.Append("(");
                newText.Append(text);
                newText.Append(")");

                return newText.ToString();
            }

            if (closeIndex != -1 && openIndex == -1)
            {
              System.Text.StringBuilder newText = new StringBuilder();
                newText.Append("(");
                newText.Append(text);

                return newText.ToString();
            }

            if (openIndex != -1 && closeIndex == -1)
            {
               System.Text.StringBuilder newText = new StringBuilder();
                newText.Append(text);
                newText.Append(")");

                return newText.ToString();
            }

            return text;
        }

        internal static string RemoveBraces(string text)
        {
            int openIndex = ReferenceDimProcessor.GetOpenIndex(text);

            if (openIndex != -1)
            {
                text = text.Remove(0, openIndex + 1);
            }

            // The closer is looked up only after the front has been cut off, because cutting
            // shifts every index. "(12.5) REF" becomes "12.5) REF" and then "12.5".
            int closeIndex = ReferenceDimProcessor.GetCloseIndex(text);

            if (closeIndex != -1)
            {
                text = text.Remove(closeIndex, text.Length - closeIndex);
            }

            return text;
        }

        private static int GetCloseIndex(string text)
        {
            int closeIndex = text.IndexOf(')');

            if (closeIndex == -1)
            {
                closeIndex = text.IndexOf('}');
            }

            return closeIndex;
        }

        private static int GetOpenIndex(string text)
        {
            int openIndex = text.IndexOf('(');

            if (openIndex == -1)
            {
                openIndex = text.IndexOf('{');
            }

            return openIndex;
        }
    }
}
