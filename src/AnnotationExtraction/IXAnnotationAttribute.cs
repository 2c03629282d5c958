/*
 * A COM-visible record of one extracted annotation. It holds the nominal, plus and minus
 * tolerances, upper and lower limits, two tolerance zones with their prefixes and conditions, and
 * three datums with their conditions. It also carries descriptive fields such as balloon number,
 * zone, page, file name, operation and inspection method. Every member is a plain property over a
 * private field, with no validation and no link between members, so setting one value never
 * changes another. Tolerances, limits and the nominal are kept as text, not numbers, and are read
 * back through the IIXAnnotationAttribute interface.
 */
using System.Runtime.InteropServices;
using BelnoVio.Model;

namespace AnnotationExtraction
{
    /// <summary>
    /// The fixed Guid gives the class a stable COM class identity; changing it makes COM clients
    /// see a different class.
    /// </summary>
    [ComVisible(true)]
    [Guid("314F01A4-9663-4FA9-851F-5327CE2132B5")]
    public class IXAnnotationAttribute : IIXAnnotationAttribute
    {

        #region IIXAnnotationAttribute Members

        /// <summary>
        /// RefChar, Basic and the two default-tolerance flags start false, and ZoomFactor starts at
        /// 0, because these fields have no initializer and take the C# defaults.
        /// </summary>
        private bool _refChar;
        public bool RefChar
        {
            get { return _refChar; }
            set { _refChar = value; }
        }

        private bool _basic;
        public bool Basic
        {
            get { return _basic; }
            set { _basic = value; }
        }

        /// <summary>
        /// Type, Id and BalloonNumber have no initializer and so start null, unlike most string
        /// fields here, which start empty; readers must allow for null on these three.
        /// </summary>
        private string _type;
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private double _zoomFactor;
        public double ZoomFactor
        {
            get { return _zoomFactor; }
            set { _zoomFactor = value; }
        }

        private bool _defaultPlusToleranced;
        public bool DefaultPlusToleranced
        {
            get { return _defaultPlusToleranced; }
            set { _defaultPlusToleranced = value; }
        }

        private bool _defaultMinusToleranced;
        public bool DefaultMinusToleranced
        {
            get { return _defaultMinusToleranced; }
            set { _defaultMinusToleranced = value; }
        }

        /// <summary>
        /// PageNumber starts at 0, and nothing in the class marks 0 as unset or rejects it.
        /// </summary>
        private int _pageNumber;
        public int PageNumber
        {
            get { return _pageNumber; }
            set { _pageNumber = value; }
        }

        string _fileName = "";
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        string _characteristicZone = "";
        public string CharacteristicZone
        {
            get { return _characteristicZone; }
            set { _characteristicZone = value; }
        }

        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _balloonNumber;
        public string BalloonNumber
        {
            get { return _balloonNumber; }
            set { _balloonNumber = value; }
        }

        /// <summary>
        /// Quantity starts at 1 rather than 0, so a record nobody has touched reports a quantity of
        /// one.
        /// </summary>
        int _quantity = 1;
        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        /// <summary>
        /// Key is set to false explicitly, which is the same value the field would get by default.
        /// </summary>
        bool _key = false;
        public bool Key
        {
            get { return _key; }
            set { _key = value; }
        }


        string _comments = "";
        public string Comments
        {
            get { return _comments; }
            set { _comments = value; }
        }

        string _ocrText = "";
        public string OCRText
        {
            get { return _ocrText; }
            set { _ocrText = value; }
        }

        string _ncNumber = "";
        public string NCNumber
        {
            get { return _ncNumber; }
            set { _ncNumber = value; }
        }

        string _inspectionMethod = "";
        public string InspectionMethod
        {
            get { return _inspectionMethod; }
            set { _inspectionMethod = value; }
        }

        string _unitOfMeasure = "";
        public string UofM
        {
            get { return _unitOfMeasure; }
            set { _unitOfMeasure = value; }
        }

        string _classification = "";
        public string Classification
        {
            get { return _classification; }
            set { _classification = value; }
        }

        string _operation = "";
        public string Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        string _subType = "";
        public string SubType
        {
            get { return _subType; }
            set { _subType = value; }
        }

        /// <summary>
        /// Each tolerance zone is stored as three separate strings: prefix, value and conditions.
        /// The class never joins them, so a caller that needs the whole zone text must combine them
        /// itself.
        /// </summary>
        string _tol1Conditions = "";
        public string Tol1Conditions
        {
            get { return _tol1Conditions; }
            set { _tol1Conditions = value; }
        }

        string _tol1 = "";
        public string Tol1
        {
            get { return _tol1; }
            set { _tol1 = value; }
        }

        string _nominalGDT = "";
        public string NominalGDT
        {
            get { return _nominalGDT; }
            set { _nominalGDT = value; }
        }

        string _tol1Prefix = "";
        public string Tol1Prefix
        {
            get { return _tol1Prefix; }
            set { _tol1Prefix = value; }
        }

        string _tol2Prefix = "";
        public string Tol2Prefix
        {
            get { return _tol2Prefix; }
            set { _tol2Prefix = value; }
        }

        string _tol2 = "";
        public string Tol2
        {
            get { return _tol2; }
            set { _tol2 = value; }
        }

        string _tol2Conditions = "";
        public string Tol2Conditions
        {
            get { return _tol2Conditions; }
            set { _tol2Conditions = value; }
        }

        string _primaryDatum = "";
        public string PrimaryDatum
        {
            get { return _primaryDatum; }
            set { _primaryDatum = value; }
        }

        string _secondaryDatum = "";
        public string SecondaryDatum
        {
            get { return _secondaryDatum; }
            set { _secondaryDatum = value; }
        }

        string _tertiaryDatum = "";
        public string TertiaryDatum
        {
            get { return _tertiaryDatum; }
            set { _tertiaryDatum = value; }
        }


        /// <summary>
        /// The three datum-condition fields match PrimaryDatum, SecondaryDatum and TertiaryDatum by
        /// name only; nothing stops a condition from being set without its datum.
        /// </summary>
        string _primaryDatumConditions = "";
        public string PrimaryDatumConditions
        {
            get { return _primaryDatumConditions; }
            set { _primaryDatumConditions = value; }
        }

        string _secondaryDatumConditions = "";
        public string SecondaryDatumConditions
        {
            get { return _secondaryDatumConditions; }
            set { _secondaryDatumConditions = value; }
        }

        string _tertiaryDatumConditions = "";
        public string TertiaryDatumConditions
        {
            get { return _tertiaryDatumConditions; }
            set { _tertiaryDatumConditions = value; }
        }

        /// <summary>
        /// UpperLimit and LowerLimit use fields declared further down. C# field initializers run
        /// before any constructor body, wherever they are declared, so both limits start as empty
        /// strings.
        /// </summary>
        public string UpperLimit
        {
            get { return this._upperLimitString; }
            set { this._upperLimitString = value; }
        }

        public string LowerLimit
        {
            get { return this._lowerLimitString; }
            set { this._lowerLimitString = value; }
        }

        string _upperLimitString = "";
        string _lowerLimitString = "";
        string _plusTolString = "";
        string _minusTolString = "";
        string _nominal = "";

        public string PlusTol
        {
            get { return _plusTolString; }
            set { this._plusTolString = value; }
        }

        public string MinusTol
        {
            get { return _minusTolString; }
            set { this._minusTolString = value; }
        }

        public string Nominal
        {
            get { return this._nominal; }
            set { this._nominal = value; }
        }

        /// <summary>
        /// The four dimension-kind flags are independent booleans. Nothing stops more than one from
        /// being true, so code that reads them must decide which one wins.
        /// </summary>
        public bool IsLimitDimension
        {
            get { return _isLimitDimension; }
            set { _isLimitDimension = value; }
        }
        bool _isLimitDimension;

        public bool IsMinDimension
        {
            get { return _isMinDimension; }
            set { _isMinDimension = value; }
        }
        bool _isMinDimension;

        public bool IsMaxDimension
        {
            get { return _isMaxDimension; }
            set { _isMaxDimension = value; }
        }
        bool _isMaxDimension;

        public bool IsSymmetricalTolerance
        {
            get { return _isSymmetricalTolerance; }
            set { _isSymmetricalTolerance = value; }
        }
        bool _isSymmetricalTolerance;

        #endregion
    }
}
