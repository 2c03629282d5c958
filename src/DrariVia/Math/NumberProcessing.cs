using System;
using System.Globalization;

namespace DrariVia.Math
{
    /// <summary>
    /// Number text helpers around the process-wide decimal separator. Tolerances and limits are
    /// kept invariant ('.') and shown with the separator.
    /// </summary>
    internal static class NumberProcessing
    {
        /// <summary>
        /// Invariant digits and signs with the current separator, so that Parse reads back what
        /// this writes.
        /// </summary>
        internal static IFormatProvider NumberFormat
        {
            get
            {
                NumberFormatInfo format = (NumberFormatInfo)NumberFormatInfo.InvariantInfo.Clone();
                format.NumberDecimalSeparator = IXNumberProcessingUtil.NumberDecimalSeparator;
                return format;
            }
        }

        /// <summary>
        /// Every '.' and ',' becomes the separator; null and "" come back as they are.
        /// </summary>
        internal static string replaceSeparatorsWithDefaultSeparator(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            string separator = IXNumberProcessingUtil.NumberDecimalSeparator;
            return text.Replace(".", separator).Replace(",", separator);
        }

        internal static string addPlusSign(string text)
        {
            return addSign(text, '+');
        }

        internal static string addMinusSign(string text)
        {
            return addSign(text, '-');
        }

        /// <summary>
        /// Puts the sign in front of a value that has none; a signed or empty value stays.
        /// </summary>
        private static string addSign(string text, char sign)
        {
            if (string.IsNullOrEmpty(text) || text[0] == '+' || text[0] == '-' || text[0] == '±')
            {
                return text;
            }

            return sign + text;
        }

        /// <summary>
        /// A leading '±' becomes '+' for the plus side or '-' for the minus side; anything else
        /// stays, so "80" stays "80" and "+80" stays "+80".
        /// </summary>
        internal static void CheckForPlusMinus(ref string text, bool plus)
        {
            if (!string.IsNullOrEmpty(text) && text[0] == '±')
            {
                text = (plus ? "+" : "-") + text.Substring(1);
            }
        }

        /// <summary>
        /// The separator becomes '.'.
        /// </summary>
        internal static string ConvertNumericStringFromLocalizedToInvariant(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return text.Replace(IXNumberProcessingUtil.NumberDecimalSeparator, ".");
        }

        /// <summary>
        /// '.' becomes the separator.
        /// </summary>
        internal static string ConvertNumericStringFromInvariantToLocalized(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return text.Replace(".", IXNumberProcessingUtil.NumberDecimalSeparator);
        }

        /// <summary>
        /// True when the number starts with the digit 0: "0.005" is, ".005" is not.
        /// </summary>
        internal static bool startsWithZero(string text)
        {
            return !string.IsNullOrEmpty(text) && text[0] == '0';
        }

        /// <summary>
        /// The count of digits after the decimal separator: "0.005" gives 3, "5" gives 0.
        /// </summary>
        internal static int getPrecision(string text, bool ignoreTrailingZeros)
        {
            int index = text.LastIndexOfAny(new char[] { '.', ',' });
            if (index == -1)
            {
                return 0;
            }

            int precision = 0;
            for (int i = index + 1; i < text.Length && char.IsDigit(text[i]); i++)
            {
                precision++;
            }

            return precision;
        }

        /// <summary>
        /// Reads '.' or ',' as the decimal separator, with an optional leading sign; text that is
        /// no number throws.
        /// </summary>
        internal static double Parse(string text)
        {
            return double.Parse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
