/*
 * COM-visible entry point for turning the OCR text of one annotation into attribute values. The
 * methods for each annotation kind return a filled IIXAnnotationAttribute, and the text helpers
 * return strings.
 */
using System;
using System.Runtime.InteropServices;

namespace AnnotationExtraction
{
    [Guid("81D515C3-6E87-44F9-982B-36031353FDB5")]
    [ComVisible(true)]
    public interface IIXProcessAnnotation
    {
        IIXAnnotationAttribute parseOCRresult(string ocrStr, string annotID, string balloonId, string type, string numberDecimalSeparator);
        IIXAnnotationAttribute processToleranceOCR(string ocrStr, string dicntionaryPath, string NominalValue);
        /// <summary>
        /// Parameter order is not uniform: here the tolerances come before the dictionary path,
        /// while processNoteOCR takes the path first.
        /// </summary>
        IIXAnnotationAttribute processNominalOCR(string ocrStr, string pulsTol, string minusTol, string dicntionaryPath);
        IIXAnnotationAttribute processSymbolOCR(string ocrStr, string dicntionaryPath);
        IIXAnnotationAttribute processGTOLOCR(string ocrStr, string dicntionaryPath);
        string processNoteOCR(string dicntionaryPath, string ocrStr);
        string processPlusTol(string dimensionText, bool plusTolDefault, bool nominalValueExists);
        string processMinusTol(string dimensionText, bool minusTolDefault, bool nominalValueExists);
        string ReplaceDigitsAndWastePeriods(string text);
        string GetNominalValue(string text);
        string StripNonNumericPart(string nominalVal, string decimalSeperator);
    }
}
