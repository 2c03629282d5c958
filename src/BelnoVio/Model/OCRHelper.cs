using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using BelnoVio.Properties;
using DrariVia.API;
using DrariVia.GDT;
using DrariVia.IXModelPDF;
using DrariVia.Math;

namespace BelnoVio.Model
{
    /// <summary>
    /// Parses the OCR text of one annotation into a characteristic. Every call that takes a
    /// dictionary path first applies that dictionary's corrections, then turns the stand-in
    /// characters into their symbols; results come back by changing the characteristic.
    /// </summary>
    internal static class OCRHelper
    {
        /// <summary>
        /// Stores the OCR text, specification and region, then parses by the characteristic's
        /// type: a note, a frame, a symbol, or else a dimension.
        /// </summary>
        internal static void processOCR(string dictionaryPath, string ocrText, IXCharacteristic characteristic, string specification, ABRect region)
        {
            characteristic.OCRText = ocrText;
            characteristic.Specification = specification;
            characteristic.AutoBalloonRegion = region;

            switch (characteristic.Type)
            {
                case AttributeType.Note:
                    characteristic.Nominal = processNoteOCR(dictionaryPath, ocrText);
                    break;
                case AttributeType.GeomTolerance:
                    processGtolOCR(dictionaryPath, ocrText, characteristic);
                    break;
                case AttributeType.Symbol:
                    processSymbolOCR(dictionaryPath, ocrText, characteristic);
                    break;
                default:
                    string text = translateText(dictionaryPath, ocrText);
                    if (characteristic.Type == AttributeType.Dimension)
                    {
                        characteristic.SubType = getSubType(text);
                    }

                    processNominal(ref text, characteristic);
                    processTolerances(text, characteristic);
                    setLimits(characteristic);
                    break;
            }
        }

        /// <summary>
        /// The nominal is seeded by the caller; the reference flag and the tolerances are read from
        /// the text.
        /// </summary>
        internal static void processToleranceOCR(string dictionaryPath, string ocrText, IXCharacteristic characteristic)
        {
            string text = translateText(dictionaryPath, ocrText);
            characteristic.RefChar = RegExParser.isReferenceDimension(text);
            readTolerances(text, characteristic, !string.IsNullOrEmpty(characteristic.Nominal));
            setLimits(characteristic);
        }

        /// <summary>
        /// The tolerances are seeded by the caller; only the nominal is read from the text.
        /// </summary>
        internal static void processNominalOCR(string dictionaryPath, string ocrText, IXCharacteristic characteristic)
        {
            string text = translateText(dictionaryPath, ocrText);
            processNominal(ref text, characteristic);
            setLimits(characteristic);
        }

        internal static void processSymbolOCR(string dictionaryPath, string ocrText, IXCharacteristic characteristic)
        {
            string text = translateText(dictionaryPath, ocrText);
            processNominal(ref text, characteristic);
            processTolerances(text, characteristic);
            setLimits(characteristic);
        }

        /// <summary>
        /// Reads a feature control frame, cells split by '|': an optional characteristic symbol,
        /// the tolerance with its optional Ø prefix and condition, then up to three datums with
        /// their conditions. The tolerance turns the nominal into the pair "tolerance / zero".
        /// </summary>
        internal static void processGtolOCR(string dictionaryPath, string ocrText, IXCharacteristic characteristic)
        {
            string text = translateText(dictionaryPath, ocrText);
            characteristic.Nominal = text;
            string[] cells = text.Split('|');
            int cell = 0;
            string subType = GTOLHelper.getSubType(cells[0].Trim());

            if (subType != null)
            {
                characteristic.SubType = subType;
                cell++;
            }

            if (cell < cells.Length)
            {
                // The condition is read before the number clean-up, which would turn an L into 1.
                Match tolerance = Regex.Match(cells[cell], @"^\s*(Ø)?(.*?)\s*([MLS])?\s*$");
                characteristic.Tol1Prefix = tolerance.Groups[1].Value;
                characteristic.Tol1Conditions = tolerance.Groups[3].Value;
                characteristic.Tol1 = CharacterTranslationUtils.stripNonNumericPart(RegExParser.ReplaceDigitsAndWastePeriods(tolerance.Groups[2].Value), false, true);
                cell++;
            }

            // Datum letters come from the raw cells: the number clean-up turns B into 8.
            string[] datums = new string[3];
            string[] datumConditions = new string[3];
            for (int i = 0; i < 3 && cell + i < cells.Length; i++)
            {
                Match datum = Regex.Match(cells[cell + i], @"([A-Z])\s*([MLS])?");
                datums[i] = datum.Groups[1].Value;
                datumConditions[i] = datum.Groups[2].Value;
            }

            characteristic.PrimaryDatum = datums[0];
            characteristic.PrimaryDatumConditions = datumConditions[0];
            characteristic.SecondaryDatum = datums[1];
            characteristic.SecondaryDatumConditions = datumConditions[1];
            characteristic.TertiaryDatum = datums[2];
            characteristic.TertiaryDatumConditions = datumConditions[2];
            setLimits(characteristic);
        }

        /// <summary>
        /// Returns the note's text with the dictionary's corrections and the stand-in characters
        /// turned into their symbols.
        /// </summary>
        internal static string processNoteOCR(string dictionaryPath, string ocrText)
        {
            return translateText(dictionaryPath, ocrText);
        }

        /// <summary>
        /// The tolerance search reads '.' as the decimal point, so it gets the text with the
        /// separator turned into '.'; the value comes back with the separator.
        /// </summary>
        internal static string processPlusTol(string text, ref bool isDefaultToleranced, bool nominalValueExists)
        {
            return NumberProcessing.ConvertNumericStringFromInvariantToLocalized(RegExParser.GetPlusTolValue(NumberProcessing.ConvertNumericStringFromLocalizedToInvariant(text), ref isDefaultToleranced, nominalValueExists));
        }

        internal static string processMinusTol(string text, ref bool isDefaultToleranced, bool nominalValueExists)
        {
            return NumberProcessing.ConvertNumericStringFromInvariantToLocalized(RegExParser.GetMinusTolValue(NumberProcessing.ConvertNumericStringFromLocalizedToInvariant(text), ref isDefaultToleranced, nominalValueExists));
        }

        /// <summary>
        /// Applies the dictionary, a UTF-8 file of "misread=correction" lines used in order (an
        /// empty path means none), then turns each stand-in character into its symbol.
        /// </summary>
        private static string translateText(string dictionaryPath, string ocrText)
        {
            string text = ocrText;

            if (!string.IsNullOrEmpty(dictionaryPath))
            {
                foreach (string line in File.ReadAllLines(dictionaryPath, Encoding.UTF8))
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                    {
                        text = text.Replace(line.Substring(0, split), line.Substring(split + 1));
                    }
                }
            }

            StringBuilder result = new StringBuilder();
            foreach (char c in text)
            {
                result.Append(CharacterTranslationUtils.GetSpecialCharacterValue(c.ToString()));
            }

            return result.ToString();
        }

        /// <summary>
        /// Reads the nominal and its reference, basic, MIN and MAX flags. The nominal parse cleans
        /// the text that the tolerance search reads afterwards.
        /// </summary>
        private static void processNominal(ref string text, IXCharacteristic characteristic)
        {
            string nominal;
            characteristic.RefChar = RegExParser.isReferenceDimension(text);

            if (characteristic.RefChar)
            {
                nominal = ReferenceDimProcessor.processReferenceDimension(ref text);
            }
            else
            {
                nominal = RegExParser.GetNominalValue(ref text);
                if (nominal.Contains("|"))
                {
                    characteristic.Basic = true;
                    nominal = BasicDimProcessor.FrameNominal(nominal, Settings.Default.DecorateNominals);
                }
            }

            characteristic.Nominal = nominal;
            characteristic.IsMinDimension = nominal.Contains("MIN");
            characteristic.IsMaxDimension = nominal.Contains("MAX");
        }

        /// <summary>
        /// Tolerances belong only to a plain nominal: not a reference, basic, limit, MIN or MAX
        /// dimension.
        /// </summary>
        private static void processTolerances(string text, IXCharacteristic characteristic)
        {
            if (!characteristic.RefChar && !characteristic.Basic && !characteristic.IsLimitDimension() && !characteristic.IsMinDimension && !characteristic.IsMaxDimension)
            {
                readTolerances(text, characteristic, !string.IsNullOrEmpty(characteristic.Nominal));
            }
        }

        private static void readTolerances(string text, IXCharacteristic characteristic, bool nominalValueExists)
        {
            bool defaultPlusToleranced = false;
            bool defaultMinusToleranced = false;
            characteristic.PlusTol = processPlusTol(text, ref defaultPlusToleranced, nominalValueExists);
            characteristic.MinusTol = processMinusTol(text, ref defaultMinusToleranced, nominalValueExists);
            characteristic.DefaultPlusToleranced = defaultPlusToleranced;
            characteristic.DefaultMinusToleranced = defaultMinusToleranced;
            characteristic.IsSymmetricalTolerance = text.Contains("±");
        }

        private static string getSubType(string text)
        {
            if (text.Contains("Ø"))
            {
                return PreDefinedSubtypes.DIAMETRIC;
            }

            if (text.Contains("°"))
            {
                return PreDefinedSubtypes.ANGULAR;
            }

            return Regex.IsMatch(text, @"R\s*[0-9.,]") ? PreDefinedSubtypes.RADIAL : PreDefinedSubtypes.LINEAR;
        }

        /// <summary>
        /// A limit pair gives the larger value as the upper and the smaller as the lower limit; MIN
        /// sets only the lower and MAX only the upper; otherwise each tolerance that is a number is
        /// added to the nominal. Decimals keep the precision of the values.
        /// </summary>
        private static void setLimits(IXCharacteristic characteristic)
        {
            decimal nominal, first, second, plusTol, minusTol;

            if (characteristic.IsLimitDimension())
            {
                string[] limits = characteristic.Nominal.Split('/');
                if (limits.Length == 2 && toDecimal(limits[0], out first) && toDecimal(limits[1], out second))
                {
                    characteristic.SetUpperLimitNumeric(first >= second ? first : second);
                    characteristic.SetLowerLimitNumeric(first >= second ? second : first);
                }
            }
            else if (toDecimal(characteristic.Nominal, out nominal))
            {
                if (characteristic.IsMinDimension)
                {
                    characteristic.SetLowerLimitNumeric(nominal);
                }
                else if (characteristic.IsMaxDimension)
                {
                    characteristic.SetUpperLimitNumeric(nominal);
                }
                else
                {
                    if (toDecimal(characteristic.GetPlusTolInvariant(), out plusTol))
                    {
                        characteristic.SetUpperLimitNumeric(nominal + plusTol);
                    }

                    if (toDecimal(characteristic.GetMinusTolInvariant(), out minusTol))
                    {
                        characteristic.SetLowerLimitNumeric(nominal + minusTol);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the leading number of the text, with '.' or ',' as the decimal separator.
        /// </summary>
        private static bool toDecimal(string text, out decimal value)
        {
            string number = NumberProcessing.ConvertNumericStringFromLocalizedToInvariant(CharacterTranslationUtils.stripNonNumericPart(text, false, true));
            return decimal.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
