using BelnoVio.Model;
using DrariVia.IXModelPDF;
using DrariVia.Math;

namespace AnnotationExtraction
{
    class IXProcessText
    {
        /// <summary>
        /// Builds one characteristic from a single OCR string and copies its parsed fields into the
        /// COM-facing attribute object. annotID becomes the Id; balloonId and the ignored fifth
        /// argument are not read here.
        /// </summary>
        internal IIXAnnotationAttribute parseOCRresult(string ocrStr, string annotID, string balloonId, string type, string numberDecimalSeparator)
        {
            IXCharacteristic ixCharacterisitc = new IXCharacteristic();
            ixCharacterisitc.Id = annotID;
            // The incoming type text is translated onto the characteristic first, so the OCR
            // helper parses with the annotation type already known.
            ixCharacterisitc.Type = ixCharacterisitc.TranslateAttrType(type);
            // This sets a static separator, so it applies to every later parse in the process, not
            // just this call, and must be set before processOCR reads numbers.
            IXNumberProcessingUtil.NumberDecimalSeparator = numberDecimalSeparator;
            // The empty strings and the null are passed as they stand. All results come back by
            // mutating ixCharacterisitc, not by a return value.
            OCRHelper.processOCR("", ocrStr, ixCharacterisitc, "", null);
            IIXAnnotationAttribute ixAnnAttr = new IXAnnotationAttribute();
            ixAnnAttr.RefChar = ixCharacterisitc.RefChar;
            ixAnnAttr.Basic = ixCharacterisitc.Basic;
            // Type is translated again in the other direction, turning the characteristic's type
            // back into the string form the COM interface exposes.
            ixAnnAttr.Type = ixCharacterisitc.TranslateAttrType(ixCharacterisitc.Type);
            ixAnnAttr.ZoomFactor = ixCharacterisitc.ZoomFactor;
            ixAnnAttr.DefaultPlusToleranced = ixCharacterisitc.DefaultPlusToleranced;
            ixAnnAttr.DefaultMinusToleranced = ixCharacterisitc.DefaultMinusToleranced;
            ixAnnAttr.PageNumber = ixCharacterisitc.PageNumber;
            ixAnnAttr.FileName = ixCharacterisitc.FileName;
            ixAnnAttr.CharacteristicZone = ixCharacterisitc.CharacteristicZone;
            ixAnnAttr.Id = ixCharacterisitc.Id;
            ixAnnAttr.BalloonNumber = ixCharacterisitc.BalloonNumber;
            ixAnnAttr.Quantity = ixCharacterisitc.Quantity;
            ixAnnAttr.Key = ixCharacterisitc.Key;
            ixAnnAttr.Comments = ixCharacterisitc.Comments;
            ixAnnAttr.OCRText = ixCharacterisitc.OCRText;
            ixAnnAttr.NCNumber = ixCharacterisitc.NCNumber;
            ixAnnAttr.InspectionMethod = ixCharacterisitc.InspectionMethod;
            ixAnnAttr.UofM = ixCharacterisitc.UofM;
            ixAnnAttr.Classification = ixCharacterisitc.Classification;
            ixAnnAttr.Operation = ixCharacterisitc.Operation;
            // DisplaySubType, not a raw subtype, is what callers see as SubType.
            ixAnnAttr.SubType = ixCharacterisitc.DisplaySubType;
            ixAnnAttr.Tol1Conditions = ixCharacterisitc.Tol1Conditions;
            // Tol1 and Tol2 are always returned empty from this path, whatever the OCR held.
            // Conditions, prefixes and datums are still copied.
            ixAnnAttr.Tol1 = "";
            ixAnnAttr.NominalGDT = ixCharacterisitc.NominalGDT;
            ixAnnAttr.Tol1Prefix = ixCharacterisitc.Tol1Prefix;
            ixAnnAttr.Tol2Prefix = ixCharacterisitc.Tol2Prefix;
            ixAnnAttr.Tol2 = "";
            ixAnnAttr.Tol2Conditions = ixCharacterisitc.Tol2Conditions;
            ixAnnAttr.PrimaryDatum = ixCharacterisitc.PrimaryDatum;
            ixAnnAttr.SecondaryDatum = ixCharacterisitc.SecondaryDatum;
            ixAnnAttr.TertiaryDatum = ixCharacterisitc.TertiaryDatum;
            ixAnnAttr.PrimaryDatumConditions = ixCharacterisitc.PrimaryDatumConditions;
            ixAnnAttr.SecondaryDatumConditions = ixCharacterisitc.SecondaryDatumConditions;
            ixAnnAttr.TertiaryDatumConditions = ixCharacterisitc.TertiaryDatumConditions;
            ixAnnAttr.UpperLimit = ixCharacterisitc.UpperLimit;
            ixAnnAttr.LowerLimit = ixCharacterisitc.LowerLimit;
            ixAnnAttr.PlusTol = ixCharacterisitc.PlusTol;
            ixAnnAttr.MinusTol = ixCharacterisitc.MinusTol;
            ixAnnAttr.Nominal = ixCharacterisitc.Nominal;
            ixAnnAttr.IsMinDimension = ixCharacterisitc.IsMinDimension;
            ixAnnAttr.IsMaxDimension = ixCharacterisitc.IsMaxDimension;
            // The limit flag is computed by a method call, while the min and max flags are stored
            // properties.
            ixAnnAttr.IsLimitDimension = ixCharacterisitc.IsLimitDimension();
            ixAnnAttr.IsSymmetricalTolerance = ixCharacterisitc.IsSymmetricalTolerance;
            return ixAnnAttr;
        }
        /// <summary>
        /// Parses only a tolerance string. The nominal is seeded first so the helper can derive
        /// upper and lower limits from it. Only tolerance and limit fields are filled, and the rest
        /// keep their defaults.
        /// </summary>
        internal IIXAnnotationAttribute processToleranceOCR(string ocrStr, string dicntionaryPath, string NominalValue)
        {
            IXCharacteristic ixCharacterisitc = new IXCharacteristic();
            ixCharacterisitc.Nominal = NominalValue;
            IIXAnnotationAttribute ixAnnAttr = new IXAnnotationAttribute();
            OCRHelper.processToleranceOCR(dicntionaryPath, ocrStr, ixCharacterisitc);
            ixAnnAttr.RefChar = ixCharacterisitc.RefChar;
            ixAnnAttr.DefaultPlusToleranced = ixCharacterisitc.DefaultPlusToleranced;
            ixAnnAttr.DefaultMinusToleranced = ixCharacterisitc.DefaultMinusToleranced;
            ixAnnAttr.PlusTol = ixCharacterisitc.PlusTol;
            ixAnnAttr.MinusTol = ixCharacterisitc.MinusTol;
            ixAnnAttr.UpperLimit = ixCharacterisitc.UpperLimit;
            ixAnnAttr.LowerLimit = ixCharacterisitc.LowerLimit;
            return ixAnnAttr;
        }
        /// <summary>
        /// Plus and minus tolerances are seeded before parsing so the limits can be worked out once
        /// the nominal is read. For example, nominal 10 with +0.1 and -0.2 would give 10.1 and 9.8,
        /// if the helper applies them that way.
        /// </summary>
        internal IIXAnnotationAttribute processNominalOCR(string ocrStr, string pulsTol, string minusTol, string dicntionaryPath)
        {
            IXCharacteristic ixCharacterisitc = new IXCharacteristic();
            IIXAnnotationAttribute ixAnnAttr = new IXAnnotationAttribute();
            ixCharacterisitc.PlusTol = pulsTol;
            ixCharacterisitc.MinusTol = minusTol;
            OCRHelper.processNominalOCR(dicntionaryPath, ocrStr, ixCharacterisitc);
            ixAnnAttr.Nominal = ixCharacterisitc.Nominal;
            ixAnnAttr.UpperLimit = ixCharacterisitc.UpperLimit;
            ixAnnAttr.LowerLimit = ixCharacterisitc.LowerLimit;
            return ixAnnAttr;
        }
        /// <summary>
        /// Returns the note's text as processNoteOCR produces it.
        /// </summary>
        internal string processNoteOCR(string dicntionaryPath, string ocrStr)
        {
            return OCRHelper.processNoteOCR(dicntionaryPath, ocrStr);
        }
        /// <summary>
        /// The symbol and GTOL paths copy the same seven numeric and default-tolerance fields.
        /// Datums and GDT text are not returned here.
        /// </summary>
        internal IIXAnnotationAttribute processSymbolOCR(string ocrStr, string dicntionaryPath)
        {
            IXCharacteristic ixCharacterisitc = new IXCharacteristic();
            IIXAnnotationAttribute ixAnnAttr = new IXAnnotationAttribute();
            OCRHelper.processSymbolOCR(dicntionaryPath, ocrStr, ixCharacterisitc);
            ixAnnAttr.Nominal = ixCharacterisitc.Nominal;
            ixAnnAttr.PlusTol = ixCharacterisitc.PlusTol;
            ixAnnAttr.MinusTol = ixCharacterisitc.MinusTol;
            ixAnnAttr.UpperLimit = ixCharacterisitc.UpperLimit;
            ixAnnAttr.LowerLimit = ixCharacterisitc.LowerLimit;
            ixAnnAttr.DefaultPlusToleranced = ixCharacterisitc.DefaultPlusToleranced;
            ixAnnAttr.DefaultMinusToleranced = ixCharacterisitc.DefaultMinusToleranced;
            return ixAnnAttr;
        }
        internal IIXAnnotationAttribute processGTOLOCR(string ocrStr, string dicntionaryPath)
        {
            IXCharacteristic ixCharacterisitc = new IXCharacteristic();
            IIXAnnotationAttribute ixAnnAttr = new IXAnnotationAttribute();
            OCRHelper.processGtolOCR(dicntionaryPath, ocrStr, ixCharacterisitc);
            ixAnnAttr.Nominal = ixCharacterisitc.Nominal;
            ixAnnAttr.PlusTol = ixCharacterisitc.PlusTol;
            ixAnnAttr.MinusTol = ixCharacterisitc.MinusTol;
            ixAnnAttr.UpperLimit = ixCharacterisitc.UpperLimit;
            ixAnnAttr.LowerLimit = ixCharacterisitc.LowerLimit;
            ixAnnAttr.DefaultPlusToleranced = ixCharacterisitc.DefaultPlusToleranced;
            ixAnnAttr.DefaultMinusToleranced = ixCharacterisitc.DefaultMinusToleranced;
            return ixAnnAttr;
        }
    }
}
