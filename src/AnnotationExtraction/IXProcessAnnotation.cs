/*
 * A COM-visible entry point that passes OCR text to the parsers. Each method that returns
 * IIXAnnotationAttribute creates a new IXProcessText and forwards its arguments to it. The other
 * methods call static helpers on OCRHelper, RegExParser or CharacterTranslationUtils. The class
 * itself keeps no fields.
 */
using System.Runtime.InteropServices;
using BelnoVio.Model;
using System;

namespace AnnotationExtraction
{
    [ComVisible(true)]
    [Guid("F32F30F5-B794-4A2A-B698-091F182345E0")]
    public class IXProcessAnnotation : IIXProcessAnnotation
    {

        #region IIXProcessAnnotation Members

        public IIXAnnotationAttribute parseOCRresult(string ocrStr, string annotID, string balloonId, string type, string numberDecimalSeparator)
        {
            IXProcessText obj = new IXProcessText();
            return obj.parseOCRresult(ocrStr, annotID, balloonId, type, numberDecimalSeparator);
        }

        public string processPlusTol(string dimensionText, bool plusTolDefault, bool nominalValueExists)
        {
            // The flag passed by ref is a local copy, so any change to it is not returned to the
            // COM caller.
            return BelnoVio.Model.OCRHelper.processPlusTol(dimensionText, ref plusTolDefault, nominalValueExists);
        }

        public string processMinusTol(string dimensionText, bool minusTolDefault, bool nominalValueExists)
        {
            return BelnoVio.Model.OCRHelper.processMinusTol(dimensionText, ref minusTolDefault, nominalValueExists);
        }

        /// <summary>
        /// Returns the text with every space removed and look-alike letters mapped to digits, so
        /// "l2.B5" comes back as "12.85".
        /// </summary>
        public string ReplaceDigitsAndWastePeriods(string text)
        {
            return BelnoVio.Model.RegExParser.ReplaceDigitsAndWastePeriods(text);
        }

        /// <summary>
        /// RegExParser.GetNominalValue can rewrite the text it gets by reference, but here that is
        /// only the local parameter, so the caller receives just the returned nominal.
        /// </summary>
        public string GetNominalValue(string text)
        {
            return BelnoVio.Model.RegExParser.GetNominalValue(ref text);
        }

        public string StripNonNumericPart(string nominalVal, string decimalSeperator)
        {
            // The separator is set on the static utility before the strip runs, and it is left in
            // place after the call returns.
            DrariVia.Math.IXNumberProcessingUtil.NumberDecimalSeparator = decimalSeperator;
            return DrariVia.GDT.CharacterTranslationUtils.stripNonNumericPart(nominalVal, false, true);
        }

        public IIXAnnotationAttribute processToleranceOCR(string ocrStr, string dicntionaryPath, string NominalValue)
        {
            // A new IXProcessText is built for each call, so no instance is shared between calls.
            IXProcessText obj = new IXProcessText();
            return obj.processToleranceOCR(ocrStr, dicntionaryPath, NominalValue);
        }

        public IIXAnnotationAttribute processNominalOCR(string ocrStr, string pulsTol, string minusTol, string dicntionaryPath)
        {
            IXProcessText obj = new IXProcessText();
            return obj.processNominalOCR(ocrStr, pulsTol, minusTol, dicntionaryPath);
        }

        public string processNoteOCR(string dicntionaryPath, string ocrStr)
        {

            // The note's text comes back as the helper's result, with the dictionary's corrections
            // and the symbols in place.
            return BelnoVio.Model.OCRHelper.processNoteOCR(dicntionaryPath, ocrStr);
        }

        public IIXAnnotationAttribute processSymbolOCR(string ocrStr, string dicntionaryPath)
        {

            IXProcessText obj = new IXProcessText();
            return obj.processSymbolOCR(ocrStr, dicntionaryPath);
        }

        public IIXAnnotationAttribute processGTOLOCR(string ocrStr, string dicntionaryPath)
        {
            IXProcessText obj = new IXProcessText();
            return obj.processGTOLOCR(ocrStr, dicntionaryPath);
        }

        #endregion
    }
}
