using System.Globalization;

namespace DrariVia.Math
{
    /// <summary>
    /// Holds the process-wide decimal separator that the parse reads numbers with. It starts as the
    /// current culture's separator; parseOCRresult and StripNonNumericPart replace it for every
    /// later call.
    /// </summary>
    internal static class IXNumberProcessingUtil
    {
        internal static string NumberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
    }
}
