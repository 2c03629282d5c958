using System.Collections.Generic;
using System.Linq;
using DrariVia.IXModelPDF;

namespace DrariVia.GDT
{
    /// <summary>
    /// Rebuilds the text of a feature control frame from a characteristic and maps the frame's
    /// characteristic symbols to and from their subtypes.
    /// </summary>
    internal static class GTOLHelper
    {
        private static readonly Dictionary<string, string> symbolSubtypes = new Dictionary<string, string>
        {
            { "⌖", PreDefinedSubtypes.POSITION },
            { "⏥", PreDefinedSubtypes.FLATNESS },
            { "⏤", PreDefinedSubtypes.STRAIGHTNESS },
            { "○", PreDefinedSubtypes.CIRCULARITY },
            { "⌭", PreDefinedSubtypes.CYLINDRICITY },
            { "⌒", PreDefinedSubtypes.PROFILEOFALINE },
            { "⌓", PreDefinedSubtypes.PROFILEOFASURFACE },
            { "∠", PreDefinedSubtypes.ANGULARITY },
            { "⊥", PreDefinedSubtypes.PERPENDICULARITY },
            { "∥", PreDefinedSubtypes.PARALLELISM },
            { "◎", PreDefinedSubtypes.CONCENTRICITY },
            { "⌯", PreDefinedSubtypes.SYMMETRY },
            { "↗", PreDefinedSubtypes.CIRCULARRUNOUT },
            { "⌰", PreDefinedSubtypes.TOTALRUNOUT },
        };

        /// <summary>
        /// The subtype of a characteristic symbol, or null when the text is no symbol.
        /// </summary>
        internal static string getSubType(string symbol)
        {
            string subType;
            return symbolSubtypes.TryGetValue(symbol, out subType) ? subType : null;
        }

        internal static string getFullGTOLText(IXCharacteristic characteristic)
        {
            return CharacterTranslationUtils.ConvertCharactersToGDTFont(getFrameText(characteristic));
        }

        internal static string getNonGDTText(IXCharacteristic characteristic)
        {
            return CharacterTranslationUtils.ConvertCharactersFromGDTFont(getFrameText(characteristic));
        }

        /// <summary>
        /// The frame's cells joined by '|': symbol, first tolerance, second tolerance where set,
        /// then each datum that is set, every value followed by its conditions.
        /// </summary>
        private static string getFrameText(IXCharacteristic characteristic)
        {
            List<string> cells = new List<string>();
            string symbol = symbolSubtypes.FirstOrDefault(pair => pair.Value == characteristic.SubType).Key;
            if (symbol != null)
            {
                cells.Add(symbol);
            }

            cells.Add(getCell(characteristic.Tol1Prefix + characteristic.Tol1, characteristic.Tol1Conditions));
            if (!string.IsNullOrEmpty(characteristic.Tol2))
            {
                cells.Add(getCell(characteristic.Tol2Prefix + characteristic.Tol2, characteristic.Tol2Conditions));
            }

            cells.Add(getCell(characteristic.PrimaryDatum, characteristic.PrimaryDatumConditions));
            cells.Add(getCell(characteristic.SecondaryDatum, characteristic.SecondaryDatumConditions));
            cells.Add(getCell(characteristic.TertiaryDatum, characteristic.TertiaryDatumConditions));
            return string.Join("|", cells.Where(cell => cell.Length != 0));
        }

        private static string getCell(string value, string conditions)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(conditions))
            {
                return value;
            }

            return value + " " + conditions;
        }
    }
}
