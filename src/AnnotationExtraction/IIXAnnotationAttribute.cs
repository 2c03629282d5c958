/*
 * Flat, COM-visible property bag for one extracted drawing annotation. It holds identity, balloon,
 * tolerance, datum and limit data as plain strings, numbers and booleans, so COM callers get only
 * primitive values and no model types. IXProcessText creates IXAnnotationAttribute objects through
 * this interface and copies values from an IXCharacteristic into them.
 */
using DrariVia.API;
using DrariVia.IXModelPDF;
using System;
using System.Runtime.InteropServices;

namespace AnnotationExtraction
{
    /// <summary>
    /// COM clients find the interface by this GUID, and early-bound clients also depend on the
    /// order of its members, so changing the GUID or reordering the properties breaks existing
    /// clients.
    /// </summary>
    [Guid("62220C33-567D-4F78-BABB-AC3160914170")]
    [ComVisible(true)]
    public interface IIXAnnotationAttribute
    {
        System.Boolean RefChar { get; set; }
        System.Boolean Basic { get; set; }
        /// <summary>
        /// This is text here, while the characteristic keeps its own Type; parseOCRresult converts
        /// between the two with TranslateAttrType.
        /// </summary>
        System.String Type { get; set; }
        System.Double ZoomFactor { get; set; }
        System.Boolean DefaultPlusToleranced { get; set; }
        System.Boolean DefaultMinusToleranced { get; set; }
        System.Int32 PageNumber { get; set; }
        System.String FileName { get; set; }
        System.String CharacteristicZone { get; set; }
        System.String Id { get; set; }
        System.String BalloonNumber { get; set; }
        System.Int32 Quantity { get; set; }
        System.Boolean Key { get; set; }
        System.String Comments { get; set; }
        System.String OCRText { get; set; }
        System.String NCNumber { get; set; }
        System.String InspectionMethod { get; set; }
        System.String UofM { get; set; }
        System.String Classification { get; set; }
        System.String Operation { get; set; }
        System.String SubType { get; set; }

        System.String Tol1Conditions { get; set; }
        /// <summary>
        /// parseOCRresult always writes Tol1 and Tol2 as empty strings, whatever the OCR text
        /// contained.
        /// </summary>
        System.String Tol1 { get; set; }
        System.String NominalGDT { get; set; }
        System.String Tol1Prefix { get; set; }
        System.String Tol2Prefix { get; set; }
        System.String Tol2 { get; set; }
        System.String Tol2Conditions { get; set; }
        System.String PrimaryDatum { get; set; }
        System.String SecondaryDatum { get; set; }
        System.String TertiaryDatum { get; set; }
        System.String PrimaryDatumConditions { get; set; }
        System.String SecondaryDatumConditions { get; set; }
        System.String TertiaryDatumConditions { get; set; }
        System.String UpperLimit { get; set; }

        System.String LowerLimit { get; set; }

        System.String PlusTol { get; set; }

        System.String MinusTol { get; set; }

        System.String Nominal { get; set; }

        System.Boolean IsLimitDimension { get; set; }

        System.Boolean IsMinDimension { get; set; }

        System.Boolean IsMaxDimension { get; set; }

        System.Boolean IsSymmetricalTolerance { get; set; }
    }
}
