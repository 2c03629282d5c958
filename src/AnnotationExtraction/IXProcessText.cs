/*
 * Wraps the static OCRHelper routines, one per annotation kind, and hands their results out as
 * IIXAnnotationAttribute objects. Every method that returns an attribute builds a fresh
 * IXCharacteristic and seeds it with what the caller already knows. It then lets OCRHelper fill
 * that characteristic in place and copies a chosen subset of its fields into a new
 * IXAnnotationAttribute, whose other fields keep their defaults. The class has no fields of its
 * own. Most OCRHelper calls take the dictionary path before the OCR text, which is the reverse of
 * these methods' own parameters.
 */
using BelnoVio.Model;
using DrariVia.IXModelPDF;
using DrariVia.Math;

namespace AnnotationExtraction
{
    class IXProcessText
    {
        /// <summary>
        /// Full parse of one annotation. Id and type are set before processOCR so it starts from
        /// them, and afterwards every property of the result is copied from the characteristic.
        /// </summary>
        internal IIXAnnotationAttribute parseOCRresult(string ocrStr, string annotID, string balloonId, string type, string numberDecimalSeparator)
        {
            IXCharacteristic ixCharacteristic = new IXCharacteristic();
            ixCharacteristic.Id = annotID;
            ixCharacteristic.Type = ixCharacteristic.TranslateAttrType(type);
            // Set before processOCR runs. It is stored on IXNumberProcessingUtil and not on the
            // characteristic, so it stays in effect after this call. The other methods here never
            // set it and work with whatever value it last held.
            IXNumberProcessingUtil.NumberDecimalSeparator = numberDecimalSeparator;
            // The empty strings and the null are passed as they stand. All results come back by
            // mutating ixCharacteristic, not by a return value.
            OCRHelper.processOCR("", ocrStr, ixCharacteristic, "", null);
            // Filled field by field below; a property added to IIXAnnotationAttribute must also be
            // copied here, or it stays at its default.
            IIXAnnotationAttribute ixAnnAttr = new IXAnnotationAttribute();
            ixAnnAttr.RefChar = ixCharacteristic.RefChar;
            ixAnnAttr.Basic = ixCharacteristic.Basic;
            // Type makes a round trip: the caller's text went through TranslateAttrType before
            // processOCR, and the characteristic's Type, which processOCR may have changed, goes
            // through it again for the result.
            ixAnnAttr.Type = ixCharacteristic.TranslateAttrType(ixCharacteristic.Type);
            ixAnnAttr.ZoomFactor = ixCharacteristic.ZoomFactor;
            ixAnnAttr.DefaultPlusToleranced = ixCharacteristic.DefaultPlusToleranced;
            ixAnnAttr.DefaultMinusToleranced = ixCharacteristic.DefaultMinusToleranced;
            ixAnnAttr.PageNumber = ixCharacteristic.PageNumber;
            ixAnnAttr.FileName = ixCharacteristic.FileName;
            ixAnnAttr.CharacteristicZone = ixCharacteristic.CharacteristicZone;
            ixAnnAttr.Id = ixCharacteristic.Id;
            ixAnnAttr.BalloonNumber = ixCharacteristic.BalloonNumber;
            ixAnnAttr.Quantity = ixCharacteristic.Quantity;
            ixAnnAttr.Key = ixCharacteristic.Key;
            ixAnnAttr.Comments = ixCharacteristic.Comments;
            ixAnnAttr.OCRText = ixCharacteristic.OCRText;
            ixAnnAttr.NCNumber = ixCharacteristic.NCNumber;
            ixAnnAttr.InspectionMethod = ixCharacteristic.InspectionMethod;
            ixAnnAttr.UofM = ixCharacteristic.UofM;
            ixAnnAttr.Classification = ixCharacteristic.Classification;
            ixAnnAttr.Operation = ixCharacteristic.Operation;
            // The result's SubType is taken from DisplaySubType.
            ixAnnAttr.SubType = ixCharacteristic.DisplaySubType;
            ixAnnAttr.Tol1Conditions = ixCharacteristic.Tol1Conditions;
            // Tol1 and Tol2 are forced to empty strings, while their prefixes and conditions are
            // copied.
            ixAnnAttr.Tol1 = "";
            ixAnnAttr.NominalGDT = ixCharacteristic.NominalGDT;
            ixAnnAttr.Tol1Prefix = ixCharacteristic.Tol1Prefix;
            ixAnnAttr.Tol2Prefix = ixCharacteristic.Tol2Prefix;
            ixAnnAttr.Tol2 = "";
            ixAnnAttr.Tol2Conditions = ixCharacteristic.Tol2Conditions;
            ixAnnAttr.PrimaryDatum = ixCharacteristic.PrimaryDatum;
            ixAnnAttr.SecondaryDatum = ixCharacteristic.SecondaryDatum;
            ixAnnAttr.TertiaryDatum = ixCharacteristic.TertiaryDatum;
            ixAnnAttr.PrimaryDatumConditions = ixCharacteristic.PrimaryDatumConditions;
            ixAnnAttr.SecondaryDatumConditions = ixCharacteristic.SecondaryDatumConditions;
            ixAnnAttr.TertiaryDatumConditions = ixCharacteristic.TertiaryDatumConditions;
            ixAnnAttr.UpperLimit = ixCharacteristic.UpperLimit;
            ixAnnAttr.LowerLimit = ixCharacteristic.LowerLimit;
            ixAnnAttr.PlusTol = ixCharacteristic.PlusTol;
            ixAnnAttr.MinusTol = ixCharacteristic.MinusTol;
            ixAnnAttr.Nominal = ixCharacteristic.Nominal;
            ixAnnAttr.IsMinDimension = ixCharacteristic.IsMinDimension;
            ixAnnAttr.IsMaxDimension = ixCharacteristic.IsMaxDimension;
            // IsLimitDimension is a method call evaluated once at copy time, while the min and max
            // flags above are read as properties.
            ixAnnAttr.IsLimitDimension = ixCharacteristic.IsLimitDimension();
            ixAnnAttr.IsSymmetricalTolerance = ixCharacteristic.IsSymmetricalTolerance;
            return ixAnnAttr;
        }
        /// <summary>
        /// Nominal is seeded before OCRHelper runs, so the tolerance parse has it available. Only
        /// RefChar, the two default-tolerance flags, the tolerances and the limits are copied back,
        /// so Nominal is not echoed in the result.
        /// </summary>
        internal IIXAnnotationAttribute processToleranceOCR(string ocrStr, string dictionaryPath, string NominalValue)
        {
            IXCharacteristic ixCharacteristic = new IXCharacteristic();
            ixCharacteristic.Nominal = NominalValue;
            IIXAnnotationAttribute ixAnnAttr = new IXAnnotationAttribute();
            OCRHelper.processToleranceOCR(dictionaryPath, ocrStr, ixCharacteristic);
            ixAnnAttr.RefChar = ixCharacteristic.RefChar;
            ixAnnAttr.DefaultPlusToleranced = ixCharacteristic.DefaultPlusToleranced;
            ixAnnAttr.DefaultMinusToleranced = ixCharacteristic.DefaultMinusToleranced;
            ixAnnAttr.PlusTol = ixCharacteristic.PlusTol;
            ixAnnAttr.MinusTol = ixCharacteristic.MinusTol;
            ixAnnAttr.UpperLimit = ixCharacteristic.UpperLimit;
            ixAnnAttr.LowerLimit = ixCharacteristic.LowerLimit;
            return ixAnnAttr;
        }
        /// <summary>
        /// Counterpart of processToleranceOCR: the known tolerances are seeded and OCRHelper
        /// supplies the nominal. Only Nominal and the two limits are returned; the seeded
        /// tolerances are not copied back.
        /// </summary>
        internal IIXAnnotationAttribute processNominalOCR(string ocrStr, string plusTol, string minusTol, string dictionaryPath)
        {
            IXCharacteristic ixCharacteristic = new IXCharacteristic();
            IIXAnnotationAttribute ixAnnAttr = new IXAnnotationAttribute();
            ixCharacteristic.PlusTol = plusTol;
            ixCharacteristic.MinusTol = minusTol;
            OCRHelper.processNominalOCR(dictionaryPath, ocrStr, ixCharacteristic);
            ixAnnAttr.Nominal = ixCharacteristic.Nominal;
            ixAnnAttr.UpperLimit = ixCharacteristic.UpperLimit;
            ixAnnAttr.LowerLimit = ixCharacteristic.LowerLimit;
            return ixAnnAttr;
        }
        /// <summary>
        /// Returns the note's text as processNoteOCR produces it.
        /// </summary>
        internal string processNoteOCR(string dictionaryPath, string ocrStr)
        {
            // Unlike its neighbours, this method keeps dictionaryPath first and hands both
            // arguments to the helper in the same order.
            return OCRHelper.processNoteOCR(dictionaryPath, ocrStr);
        }
        /// <summary>
        /// Nothing is seeded, so OCRHelper starts from a blank characteristic; the seven values
        /// copied back are the same set that processGTOLOCR returns.
        /// </summary>
        internal IIXAnnotationAttribute processSymbolOCR(string ocrStr, string dictionaryPath)
        {
            IXCharacteristic ixCharacteristic = new IXCharacteristic();
            IIXAnnotationAttribute ixAnnAttr = new IXAnnotationAttribute();
            OCRHelper.processSymbolOCR(dictionaryPath, ocrStr, ixCharacteristic);
            ixAnnAttr.Nominal = ixCharacteristic.Nominal;
            ixAnnAttr.PlusTol = ixCharacteristic.PlusTol;
            ixAnnAttr.MinusTol = ixCharacteristic.MinusTol;
            ixAnnAttr.UpperLimit = ixCharacteristic.UpperLimit;
            ixAnnAttr.LowerLimit = ixCharacteristic.LowerLimit;
            ixAnnAttr.DefaultPlusToleranced = ixCharacteristic.DefaultPlusToleranced;
            ixAnnAttr.DefaultMinusToleranced = ixCharacteristic.DefaultMinusToleranced;
            return ixAnnAttr;
        }
        /// <summary>
        /// Datum, NominalGDT and tolerance prefix or condition properties are not copied, so they
        /// stay at IXAnnotationAttribute's defaults in the result.
        /// </summary>
        internal IIXAnnotationAttribute processGTOLOCR(string ocrStr, string dictionaryPath)
        {
            IXCharacteristic ixCharacteristic = new IXCharacteristic();
            IIXAnnotationAttribute ixAnnAttr = new IXAnnotationAttribute();
            OCRHelper.processGtolOCR(dictionaryPath, ocrStr, ixCharacteristic);
            ixAnnAttr.Nominal = ixCharacteristic.Nominal;
            ixAnnAttr.PlusTol = ixCharacteristic.PlusTol;
            ixAnnAttr.MinusTol = ixCharacteristic.MinusTol;
            ixAnnAttr.UpperLimit = ixCharacteristic.UpperLimit;
            ixAnnAttr.LowerLimit = ixCharacteristic.LowerLimit;
            ixAnnAttr.DefaultPlusToleranced = ixCharacteristic.DefaultPlusToleranced;
            ixAnnAttr.DefaultMinusToleranced = ixCharacteristic.DefaultMinusToleranced;
            return ixAnnAttr;
        }
    }
}
