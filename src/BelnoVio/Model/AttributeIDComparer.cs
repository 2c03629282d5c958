using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace BelnoVio.Model
{
    /// <summary>
    /// Orders characteristic IDs such as "3.12" by integer part, then by the digits after the dot
    /// as a whole integer, so "3.2" sorts before "3.12". Null sorts first.
    /// </summary>
    class AttributeIDComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return CompareStr(x, y);
        }

        private int CompareStr(string x, string y)
        {
            if (x is null && y is null) return 0;
            if (x is null) return -1;
            if (y is null) return 1;

            Match mX = reg.Match(x);
            Match mY = reg.Match(y);

            if (mX.Success && mY.Success &&
                int.TryParse(mX.Groups[1].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int xIntLeft) &&
                int.TryParse(mX.Groups[2].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int xIntRight) &&
                int.TryParse(mY.Groups[1].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int yIntLeft) &&
                int.TryParse(mY.Groups[2].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int yIntRight))
            {
                // Both sides must match the pattern; if only one does, the double and string
                // fallbacks below decide.
                int leftCheck = xIntLeft == yIntLeft ? xIntRight.CompareTo(yIntRight) : xIntLeft.CompareTo(yIntLeft);
                // The sign is read from the text, since "-0" parses to 0.
                bool xNegative = mX.Groups[1].Value.StartsWith("-");
                if (xNegative != mY.Groups[1].Value.StartsWith("-")) return xNegative ? -1 : 1;

                // If the number is negative (a.-1) the sign of the fractional part needs to be flipped because of how the Match breaks up the number
                if (xNegative && xIntLeft == yIntLeft) return -leftCheck;

                // Example: "-2.1" against "-2.3" gives 1 after the flip, so "-2.3" comes first.
                return leftCheck;
            }

            // Fallback to numeric semantic check - use invariant culture for consistency
            if (double.TryParse(x, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out double xDouble) &&
                double.TryParse(y, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out double yDouble))
            {
                // Reached for plain integers such as "4" against "3.5", or when a part overflows
                // int.
                return xDouble.CompareTo(yDouble);
            }

            // Final fallback to string comparison
            return string.Compare(x, y, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// The integer part may carry a leading minus; the fractional part must be all digits, and
        /// the pattern is anchored at both ends.
        /// </summary>
        private static Regex reg = new Regex(@"(^-?\d+)\.(\d+?)$", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
    }
}
