/*
 * Stores one characteristic read from a drawing: its number and balloon number, its nominal text
 * in a plain form and a GDT-font form, tolerances, limits, datums, free-text fields and the files,
 * pages and zones it appears on, and writes all of it as XML attributes. Text setters pass values
 * through XMLUtilities.StripIllegalXMLChars. The tolerance and limit setters convert localized
 * numbers to invariant-culture strings, and their getters convert back. The static
 * IXCharacterTranslation.UseGDTFont flag decides which nominal form Nominal reads and writes, and
 * some getters rewrite stored fields as a side effect. Serialization runs from WriteXml into
 * Write2014XML, which reads the invariant strings directly. Identity comes from a Guid, and
 * ordering comes from the characteristic number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

using DrariVia.API;
using DrariVia.API.Model;
using DrariVia.Math;
using DrariVia.GDT;
using Characteristic = DrariVia.IXModelPDF.IXCharacteristic;

namespace DrariVia.IXModelPDF
{
    /// <summary>
    /// Equals and GetHashCode use only the Guid, while CompareTo orders by CharacteristicNumber.
    /// Two characteristics can therefore sort as equal yet be unequal, and a copy with the same
    /// number sorts beside its source but never equals it.
    /// </summary>
    internal class IXCharacteristic : ICloneable, IXmlSerializable, ICharacteristic, IMeasurable, IEquatable<ICharacteristic>, IComparable<ICharacteristic>, INotifyPropertyChanged
    {
        #region Properties

        // Properties NOT backed by XML Attributes
        public bool IsMinDimension { get; set; }
        /// <summary>
        /// IsMaxDimension, along with IsMinDimension above and IsSymmetricalTolerance below, is a
        /// plain auto-property. Write2014XML does not write these flags and the copy constructor
        /// does not carry them over, so a clone starts with all three false.
        /// </summary>
        public bool IsMaxDimension { get; set; }
        public bool IsSymmetricalTolerance { get; set; }

        #endregion



        #region Methods

        /// <summary>
        /// When sharedBalloon is true the balloon shows only the major number, for example Id "7.3"
        /// gives "7". Otherwise it repeats the full Id "7.3". MajorNumber parses Id, so Id must
        /// already be set.
        /// </summary>
        private void UpdateBalloonNumber(bool sharedBalloon)
        {
            BalloonNumber = sharedBalloon ? MajorNumber.ToString() : CharacteristicNumber;
        }

        // examples of Nominalless characteristics: "2.123/-0.005" or "0.123/0.001.2"
        public bool IsLimitDimension()
        {
            // This reads NominalForSerialization, so in non-GDT mode a GeomTolerance with a Tol1
            // may have _nominal rewritten before the "/" test runs.
            return NominalForSerialization.Contains("/");
        }

        private bool IsGrouped()
        {
            // A characteristic counts as grouped when its Id has a dot, as in "12.1". A null or
            // empty Id counts as ungrouped instead of throwing.
            return !string.IsNullOrEmpty(Id) && Id.Contains(".");
        }

        private bool SharesBalloons()
        {
            // This is true only for a grouped Id whose balloon text was set to something else, for
            // example Id "7.3" with BalloonNumber "7" after UpdateBalloonNumber(true).
            return IsGrouped() && BalloonNumber != CharacteristicNumber;
        }

        private void InitializeCustomProperties()
        {
        }

        #endregion

        #region Properties

        public int MajorNumber
        {
            get
            {
                // Takes the text before the first dot, so "12.3" gives 12 and "12" gives 12. A
                // null Id throws at Split, and non-numeric text throws FormatException from
                // int.Parse.
                return int.Parse(Id.Split('.')[0]);
            }
            internal set
            {
                // The minor part is kept when the Id is grouped, so setting 5 on "3.2" gives "5.2"
                // and setting 5 on "3" gives "5". This goes through the Id setter, so
                // BalloonNumber changes only if it is still empty.
                if (IsGrouped())
                {
                    Id = value + "." + MinorNumber;
                }
                else
                {
                    Id = value.ToString();
                }
            }
        }

        public int MinorNumber
        {
            get
            {
                // The minor number is -1 for an ungrouped or null Id. For "3.2.1" only the second
                // segment is read, giving 2.
                if (IsGrouped())
                {
                    return int.Parse(Id.Split('.')[1]);
                }
                return -1;
            }
            internal set
            {
                // Reads MajorNumber first, so Id must already hold a parseable major number; a
                // null Id throws here. Setting 4 on "3" gives "3.4", which makes the
                // characteristic grouped.
                Id = MajorNumber + "." + value;
            }
        }

        internal string Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Storing the field first matters because the BalloonNumber seeding below copies
                // the new value.
                _id = value;
                // BalloonNumber is seeded from the Id only while it is still null or empty. Later
                // Id changes leave an existing balloon number untouched, so renumbering must
                // update BalloonNumber explicitly, for example through UpdateBalloonNumber.
                if (string.IsNullOrEmpty(BalloonNumber))
                {
                    BalloonNumber = _id;
                }
                // Reports the public alias name "CharacteristicNumber" rather than "Id".
                OnPropertyChanged("CharacteristicNumber");
            }
        }

        // An alias for Id
        public string CharacteristicNumber
        {
            get
            {
                return Id;
            }
            internal set
            {
                Id = value;
            }
        }

        public string BalloonNumber
        {
            get
            {
                return _balloonNumber;
            }
            internal set
            {
                // Changing BalloonNumber never alters Id. Setting it to a value that differs from
                // a grouped Id is what makes SharesBalloons return true.
                _balloonNumber = value;
                OnPropertyChanged("BalloonNumber");
            }
        }

        public int Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                // Starts at 1 from the field initializer. Write2014XML writes it under the
                // attribute name "Places".
                _quantity = value;
                OnPropertyChanged("Quantity");
            }
        }

        public bool Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
                OnPropertyChanged("Key");
            }
        }

        public FitType FitType
        {
            get
            {
                return _fitType;
            }
            set
            {
                _fitType = value;
                OnPropertyChanged("FitType");
            }
        }

        public string FitGrade
        {
            get
            {
                return _fitGrade;
            }
            set
            {
                _fitGrade = value;
                OnPropertyChanged("FitGrade");
            }
        }

        public bool RefChar
        {
            get
            {
                return _refChar;
            }
            set
            {
                _refChar = value;
                OnPropertyChanged("RefChar");
            }
        }

        public bool Basic
        {
            get
            {
                return _basic;
            }
            set
            {
                _basic = value;
                OnPropertyChanged("Basic");
            }
        }

        
        public string Comments
        {
            get
            {
                return _comments;
            }

            set
            {
                // This free-text field, like the string fields after it, is sanitized on the way
                // in rather than at write time, so the getter returns exactly what Write2014XML
                // emits.
                _comments = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("Comments");
            }
        }

        public string OCRText
        {
            get
            {
                return _ocrText;
            }

            set
            {
                _ocrText = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("OCRText");
            }
        }

        public string NCNumber
        {
            get
            {
                return _ncNumber;
            }

            set
            {
                _ncNumber = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("NCNumber");
            }
        }

        public string InspectionMethod
        {
            get
            {
                return _inspectionMethod;
            }

            set
            {
                _inspectionMethod = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("InspectionMethod");
            }
        }

        public string Operation
        {
            get
            {
                return _operation;
            }

            set
            {
                _operation = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("Operation");
            }
        }

        public string Classification
        {
            get
            {
                return _classification;
            }

            set
            {
                _classification = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("Classification");
            }
        }

        public string UofM
        {
            get
            {
                return _unitOfMeasure;
            }

            set
            {
                _unitOfMeasure = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("UofM");
            }
        }

        public AttributeType Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        public string SubType
        {
            get
            {
                return _subType;
            }

            set
            {
                _subType = value;
                OnPropertyChanged("SubType");
            }
        }

        public double ZoomFactor
        {
            get
            {
                return _zoomFactor;
            }

            set
            {
                _zoomFactor = value;
                OnPropertyChanged("ZoomFactor");
            }
        }


        // Nominal
        // nominalAltEnc = encoded InvarianceCulture
        // gDTNominalAltEnc = encoded GDTinvarianceCulture

        public string Nominal
        {
            get
            {
                // Which form comes back depends on the process-wide UseGDTFont flag at the moment
                // of the call, so the same object can return different text after that flag
                // changes.
                if (IXCharacterTranslation.UseGDTFont)
                {
                    return NominalGDT;
                }
                else
                {
                    return NominalForSerialization;
                }
            }
            set
            {
                // Whichever form the caller supplies is stored as given, and the other form is
                // derived from it through CharacterTranslationUtils, so _nominal and _nominalGDT
                // stay in step after every Nominal assignment.
                if (IXCharacterTranslation.UseGDTFont)
                {
                    _nominalGDT = XMLUtilities.StripIllegalXMLChars(value);
                    _nominal = CharacterTranslationUtils.ConvertCharactersFromGDTFont(_nominalGDT);
                }
                else
                {
                    _nominal = XMLUtilities.StripIllegalXMLChars(value);
                    _nominalGDT = CharacterTranslationUtils.ConvertCharactersToGDTFont(_nominal);
                }

                OnPropertyChanged("Nominal");
            }

        }


        string NominalForSerialization
        {
            get
            {
                // The rewrite applies only in non-GDT mode, to a GeomTolerance whose nominal is
                // non-empty, has no "/" and has a non-empty Tol1. It replaces _nominal with text
                // generated by GTOLHelper from this object's fields.
                if (!IXCharacterTranslation.UseGDTFont && Type == AttributeType.GeomTolerance && !string.IsNullOrEmpty(_nominal))
                {
                    if (!_nominal.Contains("/"))
                    {
                        if (!string.IsNullOrEmpty(_tol1))
                        {
                            // This assignment changes the stored field, not just the returned
                            // value, so a getter call, including the one made during
                            // serialization, can alter the characteristic.
                            _nominal = GTOLHelper.getNonGDTText(this);
                        }
                    }
                }

                // Notes are returned exactly as stored. Every other type has its decimal
                // separators normalized by NumberProcessing, so numeric text in a note is never
                // altered.
                return (Type == AttributeType.Note) ? _nominal : NumberProcessing.replaceSeparatorsWithDefaultSeparator(_nominal);
            }
            set
            {
                _nominal = XMLUtilities.StripIllegalXMLChars(value);
                _nominalGDT = CharacterTranslationUtils.ConvertCharactersToGDTFont(_nominal); //this line needed for deserialization
                OnPropertyChanged("NominalForSerialization");
            }
        }

        // internal for the XMLSerializer
        internal string NominalGDT
        {
            get
            {
                // The repair below runs only in GDT mode, for a GeomTolerance whose GDT text
                // contains "?" and whose _tol1 is still empty.
                if (IXCharacterTranslation.UseGDTFont)
                {
                    if (Type == AttributeType.GeomTolerance)
                    {
                        // Contextual reference (originally "datum"), datum letters can get into the translated string, causing it not to match
                        //  In such cases, we will assure the characteristic remains unmolested by storing the translation -- when in GDT mode (and tolerance mode)
                        if (_nominalGDT.Contains("?"))
                        {
                            // assure the characteristic's translated string is re-translated -- only if empty though!
                            if (string.IsNullOrEmpty(_tol1))
                            {
                                // The numeric part is taken from the plain _nominal, not the GDT
                                // text. When nothing numeric is found, both _tol1 and _nominalGDT
                                // keep their values.
                                var tolerance = CharacterTranslationUtils.stripNonNumericPart(_nominal, false);
                                if (!string.IsNullOrEmpty(tolerance))
                                {
                                    // Assigning the field directly skips the Tol1 setter, which
                                    // would otherwise overwrite _nominal with a "tolerance / zero"
                                    // pair. After this, getFullGTOLText rebuilds the GDT text from
                                    // the filled-in tolerance.
                                    _tol1 = tolerance;
                                    _nominalGDT = GTOLHelper.getFullGTOLText(this);
                                }
                            }

                        }
                    }

                }

                // Uses the same rule as NominalForSerialization: note text is returned as stored,
                // and other types get separator normalization.
                return (Type == AttributeType.Note) ? _nominalGDT : NumberProcessing.replaceSeparatorsWithDefaultSeparator(_nominalGDT);
            }
            set
            {
                _nominalGDT = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("NominalGDT");
            }
        }

        internal string Tol1Prefix
        {
            get
            {
                // Only the getter normalizes separators; the setter stores the sanitized text with
                // its original separators.
                return NumberProcessing.replaceSeparatorsWithDefaultSeparator(_tol1Prefix);
            }

            set
            {
                _tol1Prefix = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("Tol1Prefix");
            }
        }

        internal string Tol2Prefix
        {
            get
            {
                return NumberProcessing.replaceSeparatorsWithDefaultSeparator(_tol2Prefix);
            }

            set
            {
                _tol2Prefix = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("Tol2Prefix");
            }
        }

        internal string Tol1
        {
            get
            {
                return NumberProcessing.replaceSeparatorsWithDefaultSeparator(_tol1);
            }

            set
            {
                // A null or empty value clears Tol1 without touching _nominal. Any other value
                // also rebuilds _nominal below.
                _tol1 = XMLUtilities.StripIllegalXMLChars(value);

                if (!string.IsNullOrEmpty(_tol1))
                {
                    string zeroNominal;
                    // The numeric part of the tolerance drives both halves of the new nominal: it
                    // becomes the left side, and its precision sets how many zeros the right side
                    // gets.
                    var tolerance = CharacterTranslationUtils.stripNonNumericPart(_tol1, false, true);

                    // For a tolerance such as "0.05", the zero side starts with "0" plus the
                    // current decimal separator. For one such as ".05", it starts with the
                    // separator alone.
                    if (NumberProcessing.startsWithZero(tolerance))
                    {
                        zeroNominal = "0" + IXNumberProcessingUtil.NumberDecimalSeparator;
                    }
                    else
                    {
                        zeroNominal = IXNumberProcessingUtil.NumberDecimalSeparator;
                    }

                    var precision = NumberProcessing.getPrecision(tolerance, false);
                    // With two decimal places and a "." separator, "0.05" yields "0.00", so
                    // _nominal becomes "0.05 / 0.00". With zero places, for example "5", the zero
                    // side is just "0", giving "5 / 0".
                    if (precision > 0)
                    {
                        for (var i = 0; i < precision; i++)
                        {
                            zeroNominal += "0";
                        }
                    }
                    else
                    {
                        zeroNominal = "0";
                    }

                    // The nominal is built from the current culture's separator, while
                    // NominalForSerialization later normalizes separators for non-note types.
                    _nominal = tolerance + " / " + zeroNominal;
                }

                OnPropertyChanged("Tol1");
            }
        }

        internal string Tol2
        {
            get
            {
                return NumberProcessing.replaceSeparatorsWithDefaultSeparator(_tol2);
            }

            set
            {
                _tol2 = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("Tol2");
            }
        }

        internal string Tol1Conditions
        {
            get
            {
                return _tol1Conditions;
            }

            set
            {
                _tol1Conditions = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("Tol1Conditions");
            }
        }

        internal string Tol2Conditions
        {
            get
            {
                return _tol2Conditions;
            }

            set
            {
                _tol2Conditions = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("Tol2Conditions");
            }
        }

        internal string PrimaryDatum
        {
            get
            {
                return _primaryDatum;
            }

            set
            {
                _primaryDatum = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("PrimaryDatum");
            }
        }

        internal string SecondaryDatum
        {
            get
            {
                return _secondaryDatum;
            }

            set
            {
                _secondaryDatum = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("SecondaryDatum");
            }
        }

        internal string TertiaryDatum
        {
            get
            {
                return _tertiaryDatum;
            }

            set
            {
                _tertiaryDatum = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("TertiaryDatum");
            }
        }

        internal string PrimaryDatumConditions
        {
            get
            {
                return _primaryDatumConditions;
            }

            set
            {
                _primaryDatumConditions = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("PrimaryDatumConditions");
            }
        }

        internal string SecondaryDatumConditions
        {
            get
            {
                return _secondaryDatumConditions;
            }

            set
            {
                _secondaryDatumConditions = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("SecondaryDatumConditions");
            }
        }

        internal string TertiaryDatumConditions
        {
            get
            {
                return _tertiaryDatumConditions;
            }

            set
            {
                _tertiaryDatumConditions = XMLUtilities.StripIllegalXMLChars(value);
                OnPropertyChanged("TertiaryDatumConditions");
            }
        }

        internal bool DefaultPlusToleranced
        {
            get
            {
                return _defaultPlusToleranced;
            }

            set
            {
                _defaultPlusToleranced = value;
                OnPropertyChanged("DefaultPlusToleranced");
            }
        }

        internal bool DefaultMinusToleranced
        {
            get
            {
                return _defaultMinusToleranced;
            }

            set
            {
                _defaultMinusToleranced = value;
                OnPropertyChanged("DefaultMinusToleranced");
            }
        }

        public void SetPlusTolInvariant(string value)
        {
            // Stores the string exactly as given, without the trimming, sanitizing, sign handling
            // or culture conversion that the PlusTol setter applies. The caller must therefore
            // supply invariant-culture text.
            _plusTolString = value;
            OnPropertyChanged("PlusTolInvariant");
        }

        public string GetPlusTolInvariant()
        {
            return _plusTolString;
        }

        public void SetPlusTolNumeric(decimal value)
        {
            // Decimal formatting keeps trailing zeros, so 0.050m is stored as "0.050".
            // CheckForPlusMinus then adjusts the sign form for a plus tolerance in place.
            _plusTolString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            NumberProcessing.CheckForPlusMinus(ref _plusTolString, true);
            OnPropertyChanged("PlusTolNumeric");
        }

        public Decimal GetPlusTolNumeric()
        {
            try
            {
                // NumberStyles.Float accepts a leading sign, a decimal point and an exponent, so
                // "+0.05" parses to 0.05 and "5E-3" parses to 0.005. The empty default string
                // throws FormatException.
                return Decimal.Parse(_plusTolString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException e)
            {
                throw new FormatException("Tolerance is not in numeric format.", e);
            }
            catch (ArgumentNullException e)
            {
                // A null string is reported as NullReferenceException rather than
                // ArgumentNullException, so callers must catch that type.
                throw new NullReferenceException("Tolerance is null.", e);
            }
            catch (OverflowException e)
            {
                throw new OverflowException("Tolerance value resulted in arithmetic overflow.", e);
            }
        }

        public void SetMinusTolInvariant(string value)
        {
            // Bypasses the MinusTol setter's processing in the same way as SetPlusTolInvariant.
            _minusTolString = value;
            OnPropertyChanged("MinusTolInvariant");
        }

        public string GetMinusTolInvariant()
        {
            return _minusTolString;
        }

        public void SetMinusTolNumeric(decimal value)
        {
            // The value is formatted the same way as in SetPlusTolNumeric, but CheckForPlusMinus
            // is given false so that it applies the minus-tolerance sign rule.
            _minusTolString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            NumberProcessing.CheckForPlusMinus(ref _minusTolString, false);
            OnPropertyChanged("MinusTolNumeric");
        }

        public Decimal GetMinusTolNumeric()
        {
            try
            {
                // Parses with the same rules as GetPlusTolNumeric, so an unset minus tolerance
                // ("") throws FormatException.
                return Decimal.Parse(_minusTolString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException e)
            {
                throw new FormatException("Tolerance is not in numeric format.", e);
            }
            catch (ArgumentNullException e)
            {
                throw new NullReferenceException("Tolerance is null.", e);
            }
            catch (OverflowException e)
            {
                throw new OverflowException("Tolerance value resulted in arithmetic overflow.", e);
            }
        }

        public string PlusTol
        {
            get
            {
                // Storage is always invariant culture and the getter localizes on every read, so
                // UI code sees the current culture's separators while XML gets the invariant form.
                return NumberProcessing.ConvertNumericStringFromInvariantToLocalized(_plusTolString);
            }
            set // will take either "80" or "+80" and return either "80" or "+80" as it was originally structure.
            {
                // Trim runs first, so a null value throws NullReferenceException here. The steps
                // then go in order: trim, strip illegal characters, normalize the plus sign, and
                // convert localized text to invariant for storage.
                _plusTolString = value.Trim();
                _plusTolString = XMLUtilities.StripIllegalXMLChars(_plusTolString);
                NumberProcessing.CheckForPlusMinus(ref _plusTolString, true);
                _plusTolString = NumberProcessing.ConvertNumericStringFromLocalizedToInvariant(_plusTolString);
                OnPropertyChanged("PlusTol");
            }
        }

        public string MinusTol
        {
            get
            {
                return NumberProcessing.ConvertNumericStringFromInvariantToLocalized(_minusTolString);
            }
            set // will either take "80" or "-80" and will return either "80" or "-80" as it was originally entered.
            {
                // This follows the PlusTol pipeline, but CheckForPlusMinus is given false to apply
                // the minus-tolerance sign rule.
                _minusTolString = value.Trim();
                _minusTolString = XMLUtilities.StripIllegalXMLChars(_minusTolString);
                NumberProcessing.CheckForPlusMinus(ref _minusTolString, false);
                _minusTolString = NumberProcessing.ConvertNumericStringFromLocalizedToInvariant(_minusTolString);
                OnPropertyChanged("MinusTol");
            }
        }

        public void SetUpperLimitInvariant(string value)
        {
            // Stores the string raw, so the caller must supply invariant-culture text.
            _upperLimitString = value;
            OnPropertyChanged("UpperLimitInvariant");
        }

        public string GetUpperLimitInvariant()
        {
            return _upperLimitString;
        }

        public void SetUpperLimitNumeric(decimal value)
        {
            // Unlike the tolerance setters, limits get no sign handling, so a negative limit keeps
            // its "-" as formatted by decimal.ToString.
            _upperLimitString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            OnPropertyChanged("UpperLimitNumeric");
        }

        public Decimal GetUpperLimitNumeric()
        {
            try
            {
                // Uses the same parsing rules as the tolerance getters. An unset limit ("") throws
                // FormatException.
                return Decimal.Parse(_upperLimitString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException e)
            {
                throw new FormatException("Limit is not in numeric format.", e);
            }
            catch (ArgumentNullException e)
            {
                throw new NullReferenceException("Limit is null.", e);
            }
            catch (OverflowException e)
            {
                throw new OverflowException("Limit value resulted in arithmetic overflow.", e);
            }
        }

        public void SetLowerLimitInvariant(string value)
        {
            _lowerLimitString = value;
            OnPropertyChanged("LowerLimitInvariant");
        }

        public string GetLowerLimitInvariant()
        {
            return _lowerLimitString;
        }

        public void SetLowerLimitNumeric(decimal value)
        {
            _lowerLimitString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            OnPropertyChanged("LowerLimitNumeric");
        }

        public Decimal GetLowerLimitNumeric()
        {
            try
            {
                return Decimal.Parse(_lowerLimitString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException e)
            {
                throw new FormatException("Limit is not in numeric format.", e);
            }
            catch (ArgumentNullException e)
            {
                throw new NullReferenceException("Limit is null.", e);
            }
            catch (OverflowException e)
            {
                throw new OverflowException("Limit value resulted in arithmetic overflow.", e);
            }
        }

        public string UpperLimit
        {
            get
            {
                return NumberProcessing.ConvertNumericStringFromInvariantToLocalized(_upperLimitString);
            }
            set
            {
                // This is the same trim, sanitize and culture-conversion pipeline as PlusTol,
                // without CheckForPlusMinus, so limits keep whatever sign they were given. A null
                // value throws at Trim.
                _upperLimitString = value.Trim();
                _upperLimitString = XMLUtilities.StripIllegalXMLChars(_upperLimitString);
                _upperLimitString = NumberProcessing.ConvertNumericStringFromLocalizedToInvariant(_upperLimitString);
                OnPropertyChanged("UpperLimit");
            }
        }

        public string LowerLimit
        {
            get
            {
                return NumberProcessing.ConvertNumericStringFromInvariantToLocalized(_lowerLimitString);
            }
            set
            {
                // Follows the same pipeline as UpperLimit.
                _lowerLimitString = value.Trim();
                _lowerLimitString = XMLUtilities.StripIllegalXMLChars(_lowerLimitString);
                _lowerLimitString = NumberProcessing.ConvertNumericStringFromLocalizedToInvariant(_lowerLimitString);
                OnPropertyChanged("LowerLimit");
            }
        }

        public int PageNumber
        {
            get
            {
                return _pageNumber;
            }

            internal set
            {
                _pageNumber = value;
                OnPropertyChanged("PageNumber");
            }
        }

        public string FileName
        {
            get
            {
                return _fileName;
            }

            internal set
            {
                _fileName = value;
                OnPropertyChanged("FileName");
            }
        }

        public string CharacteristicZone
        {
            get
            {
                return _characteristicZone;
            }

            internal set
            {
                _characteristicZone = value;
                OnPropertyChanged("CharacteristicZone");
            }
        }

        /// <summary>
        /// The outer key is a file name, the inner key is a page number, and the list holds zone
        /// strings. BalloonLocations formats these as "file(page:zone, ...)". The field starts
        /// null, and callers must handle that.
        /// </summary>
        public SortedDictionary<string, SortedDictionary<int, List<string>>> BalloonLocationsDictionary
        {
            get
            {
                return _balloonLocationsDictionary;
            }

            internal set
            {
                _balloonLocationsDictionary = value;
                // Raises both names because BalloonLocations is computed from this dictionary.
                OnPropertyChanged("BalloonLocationsDictionary");
                OnPropertyChanged("BalloonLocations");
            }
        }

        // Internal properties for dealing with display of columns in the attribute spreadsheet
        internal string DisplayType
        {
            get
            {
                // Spreadsheet text goes through the two TranslateAttrType overloads in both
                // directions.
                return TranslateAttrType(this.Type);
            }
            set
            {
                this.Type = TranslateAttrType(value);
            }
        }

        internal AttributeType TranslateAttrType(string type)
        {
            // Matching is exact and case-sensitive. Any unrecognized or null text becomes
            // Dimension, so editing the display text to "note" sets the type to Dimension, not
            // Note.
            switch (type)
            {
                case "Note": return AttributeType.Note;
                case "Dimension": return AttributeType.Dimension;
                case "GeomTolerance": return AttributeType.GeomTolerance;
                case "Symbol": return AttributeType.Symbol;
                case "HoleCallout": return AttributeType.HoleCallout;
                case "Other": return AttributeType.Other;

                // This fallback means DisplayType never fails on bad input; it silently picks
                // Dimension.
                default: return AttributeType.Dimension;
            }
        }

        internal string TranslateAttrType(AttributeType type)
        {
            // This is the reverse of the string overload. Each of the six named values
            // round-trips, and any other enum value yields "".
            switch (type)
            {
                case AttributeType.Note: return "Note";
                case AttributeType.Dimension: return "Dimension";
                case AttributeType.GeomTolerance: return "GeomTolerance";
                case AttributeType.Symbol: return "Symbol";
                case AttributeType.HoleCallout: return "HoleCallout";
                case AttributeType.Other: return "Other";
                default: return "";
            }
        }

        internal static string TranslateAttrSubtype(string subtype)
        {
            string result;
            // Uppercase stored subtypes map to mixed-case display text. A null or unknown subtype
            // falls to the default branch and displays as "Linear", even though SubType itself is
            // unchanged.
            switch (subtype)
            {
                case "ANGULAR": result = "Angular"; break;
                case "LINEAR": result = "Linear"; break;
                case "DIAMETRIC": result = "Diameter"; break;
                case "RADIAL": result = "Radius"; break;
                case "WELD": result = "Weld"; break;
                case "SURFACE ROUGHNESS": result = "Surface Roughness"; break;
                case "ANGULARITY": result = "Angularity"; break;
                case "CIRCULAR RUNOUT": result = "Circular Runout"; break;
                case "CIRCULARITY": result = "Circularity"; break;
                case "CONCENTRICITY": result = "Concetricity"; break;
                case "CYLINDRICITY": result = "Cylindricity"; break;
                case "FLATNESS": result = "Flatness"; break;
                case "PARALLELISM": result = "Parallelism"; break;
                case "PERPENDICULARITY": result = "Perpendicularity"; break;
                case "POSITION": result = "Position"; break;
                case "PROFILE OF A LINE": result = "Profile of Line"; break;
                case "PROFILE OF A SURFACE": result = "Profile of Surface"; break;
                case "STRAIGHTNESS": result = "Straightness"; break;
                case "SYMMETRY": result = "Symmetry"; break;
                case "TOTAL RUNOUT": result = "Total Runout"; break;
                default:
                    result = "Linear"; break;
            }

            return result;
        }

        internal static string TranslateDisplaySubtypeToSubtype(string value)
        {
            // This is the inverse of TranslateAttrSubtype, and each display string must match
            // exactly what that method produces. Unrecognized text is stored unchanged, so an
            // unknown subtype round-trips as typed.
            if (value == "Angular")
                return "ANGULAR";
            else if (value == "Linear")
                return "LINEAR";
            else if (value == "Diameter")
                return "DIAMETRIC";
            else if (value == "Radius")
                return "RADIAL";
            else if (value == "Weld")
                return "WELD";
            else if (value == "Surface Roughness")
                return "SURFACE ROUGHNESS";
            else if (value == "Angularity")
                return "ANGULARITY";
            else if (value == "Circular Runout")
                return "CIRCULAR RUNOUT";
            else if (value == "Circularity")
                return "CIRCULARITY";
            else if (value == "Concetricity")
                return "CONCENTRICITY";
            else if (value == "Cylindricity")
                return "CYLINDRICITY";
            else if (value == "Flatness")
                return "FLATNESS";
            else if (value == "Parallelism")
                return "PARALLELISM";
            else if (value == "Perpendicularity")
                return "PERPENDICULARITY";
            else if (value == "Position")
                return "POSITION";
            else if (value == "Profile of Line")
                return "PROFILE OF A LINE";
            else if (value == "Profile of Surface")
                return "PROFILE OF A SURFACE";
            else if (value == "Straightness")
                return "STRAIGHTNESS";
            else if (value == "Symmetry")
                return "SYMMETRY";
            else if (value == "Total Runout")
                return "TOTAL RUNOUT";
            else return value;
        }

        internal string DisplaySubType
        {
            get
            {
                // Reading an empty or unknown SubType shows "Linear". Writing "Linear" back would
                // then store "LINEAR", which replaces the empty value.
                return TranslateAttrSubtype(this.SubType);
            }
            set
            {
                this.SubType = TranslateDisplaySubtypeToSubtype(value);
            }
        }

        internal string BalloonLocations
        {
            get
            {
                // Make sure we have locations
                if (BalloonLocationsDictionary == null || BalloonLocationsDictionary.Count == 0)
                {
                    // Returns "" for both a null dictionary and an empty one, so display code
                    // never sees null.
                    return "";
                }


                // Make sure the file names are sorted
                string[] fileStrings = new string[BalloonLocationsDictionary.Count];
                // Files come out in the SortedDictionary's key order, and this index fills the
                // array in that order.
                int fileStringsIndex = 0;

                // Build a string for each file ("FileName(Page:Zone, Page:Zone, etc...)")
                foreach (var kvpFile in BalloonLocationsDictionary)
                {
                    // Make sure the locations are sorted
                    List<string> sortedLocations = new List<string>();

                    foreach (var kvpPage in kvpFile.Value)
                    {
                        foreach (var zone in kvpPage.Value)
                        {
                            // Each entry is formatted as "page:zone" before sorting, so pages sort
                            // as text. For example, {2:["B3"], 10:["A1"]} gives "10:A1" before
                            // "2:B3".
                            sortedLocations.Add(string.Format("{0}:{1}", kvpPage.Key, zone));
                        }
                    }
                    sortedLocations.Sort();

                    // Add the location string to fileStrings
                    fileStrings[fileStringsIndex] = string.Format("{0}({1})", kvpFile.Key, String.Join(", ", sortedLocations.ToArray()));
                    // For a dictionary holding one file "a.pdf" with those locations, the result
                    // is "a.pdf(10:A1, 2:B3)". Multiple files are joined with ", ".
                    ++fileStringsIndex;
                }

                // Return a list of all file strings comma space delimited
                return String.Join(", ", fileStrings);
            }
        }
        #endregion

        #region Member Variables

        string _fitGrade = "";
        FitType _fitType;
        bool _refChar;
        bool _basic;
        string _fileName = "";
        string _characteristicZone = "";
        /// <summary>
        /// A new characteristic counts one place until Quantity is set.
        /// </summary>
        int _quantity = 1;
        bool _key;
        string _comments = "";
        string _ocrText = "";
        string _ncNumber = "";
        string _inspectionMethod = "";
        string _unitOfMeasure = "";
        AttributeType _type;
        string _classification = "";
        string _operation = "";
        string _subType = "";
        double _zoomFactor;
        string _tol1Conditions = "";
        string _tol1 = "";
        string _nominalGDT = "";
        string _tol1Prefix = "";
        string _tol2Prefix = "";
        string _tol2 = "";
        string _tol2Conditions = "";
        string _primaryDatum = "";
        string _secondaryDatum = "";
        string _tertiaryDatum = "";
        string _primaryDatumConditions = "";
        string _secondaryDatumConditions = "";
        string _tertiaryDatumConditions = "";
        string _upperLimitString = "";
        string _lowerLimitString = "";
        /// <summary>
        /// The tolerance and limit fields always hold invariant-culture text; only the public
        /// string properties localize it.
        /// </summary>
        string _plusTolString = "";
        string _minusTolString = "";
        bool _defaultPlusToleranced;
        bool _defaultMinusToleranced;
        string _nominal = "";
        int _pageNumber;
        /// <summary>
        /// Starts true, and WriteXml sets it back to true after a single 2013-format write.
        /// </summary>
        bool _Use2014XML = true;
        SortedDictionary<string, SortedDictionary<int, List<string>>> _balloonLocationsDictionary;
        /// <summary>
        /// Set only by the constructors. No setter exists, so identity never changes after
        /// construction.
        /// </summary>
        Guid _guid;
        /// <summary>
        /// Starts null. MajorNumber and the MinorNumber setter throw until an Id has been assigned.
        /// </summary>
        string _id;
        /// <summary>
        /// Starts null, which lets the first Id assignment seed it.
        /// </summary>
        string _balloonNumber;
        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Construct a Characteristic with default values.
        /// </summary>
        public IXCharacteristic()
        {
            // This constructor assigns no Guid.
            this.Edited = false;
            InitializeCustomProperties();
        }

        /// <summary>
        /// Construct a Characteristic with default values and a new Guid.
        /// </summary>
        /// <param name="props"></param>
        public IXCharacteristic(BelnoVio.Model.Properties.CharacteristicProperties props)
        {
            this.Edited = false;
            InitializeCustomProperties();

            // Only this constructor and the copy constructor assign a Guid, so only objects they
            // create have a distinct identity for Equals and GetHashCode.
            this._guid = Guid.NewGuid();
        }

        /// <summary>
        /// Construct a Characteristic using an existing Characteristic.
        /// </summary>
        /// <param name="chr">An existing Characteristic to copy properties from</param>
        public IXCharacteristic(IXCharacteristic chr)
        {
            this.Edited = false;

            InitializeCustomProperties();

            // Assigning the number first seeds the still-null BalloonNumber from it. The next line
            // then replaces it with the source's real balloon number.
            this.CharacteristicNumber = chr.CharacteristicNumber;
            this.BalloonNumber = chr.BalloonNumber;
            this.CharacteristicZone = chr.CharacteristicZone;
            this.ZoomFactor = chr.ZoomFactor;
            this.FileName = chr.FileName;
            this.PageNumber = chr.PageNumber;
            this.CharacteristicZone = chr.CharacteristicZone;
            this._minusTolString = chr._minusTolString;
            this._nominal = chr._nominal;
            this._nominalGDT = chr._nominalGDT;
            this._ocrText = chr._ocrText;
            this._operation = chr._operation;
            this._plusTolString = chr._plusTolString;
            this._primaryDatum = chr._primaryDatum;
            this._primaryDatumConditions = chr._primaryDatumConditions;
            this._secondaryDatum = chr._secondaryDatum;
            this._secondaryDatumConditions = chr._secondaryDatumConditions;
            this.Specification = chr.Specification;
            this._tertiaryDatum = chr._tertiaryDatum;
            this._tertiaryDatumConditions = chr._tertiaryDatumConditions;
            this._tol1 = chr._tol1;
            this._tol1Conditions = chr._tol1Conditions;
            this._tol1Prefix = chr._tol1Prefix;
            this._tol2 = chr._tol2;
            this._tol2Conditions = chr._tol2Conditions;
            this._tol2Prefix = chr._tol2Prefix;
            this._upperLimitString = chr._upperLimitString;
            this._lowerLimitString = chr._lowerLimitString;
            this._defaultMinusToleranced = chr._defaultMinusToleranced;
            this._defaultPlusToleranced = chr._defaultPlusToleranced;
            this._zoomFactor = chr._zoomFactor;
            this._basic = chr._basic;
            this._classification = chr._classification;
            this._comments = chr._comments;
            this._fitGrade = chr._fitGrade;
            this._fitType = chr._fitType;
            this._refChar = chr._refChar;
            this._inspectionMethod = chr._inspectionMethod;
            this._key = chr._key;
            this._ocrText = chr._ocrText;
            this._operation = chr._operation;
            this._quantity = chr._quantity;
            this._subType = chr._subType;
            this._type = chr._type;
            this._unitOfMeasure = chr._unitOfMeasure;
            this._ncNumber = chr._ncNumber;

            // The file map, page maps and zone lists are all rebuilt, so later edits to the copy's
            // locations never affect the source.
            if (chr._balloonLocationsDictionary != null)
            {
                SortedDictionary<string, SortedDictionary<int, List<string>>> newBalloonLocationDictionary =
                    new SortedDictionary<string, SortedDictionary<int, List<string>>>();

                foreach (var fileKvp in chr.BalloonLocationsDictionary)
                {
                    newBalloonLocationDictionary.Add(fileKvp.Key, new SortedDictionary<int, List<string>>());

                    foreach (var zoneKvp in fileKvp.Value)
                    {
                        newBalloonLocationDictionary[fileKvp.Key][zoneKvp.Key] = new List<string>();
                        newBalloonLocationDictionary[fileKvp.Key][zoneKvp.Key].AddRange(zoneKvp.Value);
                    }
                }

                this._balloonLocationsDictionary = newBalloonLocationDictionary;
            }
            else
            {
                this._balloonLocationsDictionary = null;
            }

            // NOTE: When making a copy of an already existing characteristic 
            //        LEAVE THIS TO BE THE LAST LINE IN THE CONSTRUCTOR. *IMPORTANT*!!!
            //        In the case of characteristic ordering change of operation on this characteristic
            //        in the sorting routine in the Model.cs causes the a change of this
            //      GUID value to change (which causes havoc in the model) IF we do this befoer assigning
            //      a new GUID value to the copy

            this._guid = System.Guid.NewGuid();
        }
        #endregion

        /// <summary>
        /// A null or empty Specification is what makes DoesNotHaveImage return true.
        /// </summary>
        internal string Specification { get; set; }

        public bool DoesNotHaveImage()
        {
            return string.IsNullOrEmpty(Specification);
        }

        [XmlIgnore]
        internal BelnoVio.Model.ABRect AutoBalloonRegion { get; set; }

        /// <summary>
        /// Read-only field. Unique identifier of this Characteristic object.
        /// </summary>
        public Guid Guid
        {
            get
            {
                return this._guid;
            }
        }

        /// <summary>
        /// Custom properties are not supported on a Characteristic; always throws NotSupportedException.
        /// </summary>
        /// <param name="name">The name of a custom property to remove.</param>
        internal bool RemoveCustomProperty(string name)
        {
            // Every call throws, so nothing is ever removed.
            throw new NotSupportedException("You cannot add custom properties to a characteristic. You must edit the InspectionLists.xml file to add custom properties");
        }

        /// <summary>
        /// Queries whether the custom properties of this Characteristic are readonly.
        /// </summary>
        internal bool CustomPropertiesAreReadOnly
        {
            get
            {
                return true;
            }
        }

        #region IXmlSerializable Members

        /// <summary>
        /// No schema is provided for Characteristics.
        /// </summary>
        /// <returns></returns>
        public XmlSchema GetSchema()
        {
            // Returning null from GetSchema is the usual IXmlSerializable pattern when no schema
            // is provided.
            return null;
        }

        /// <summary>
        /// Reading is not supported; the reader is left untouched.
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {
        }

        /// <summary>
        /// Our own serializer overriden method to push information to XMLWriter
        /// passed from the caller.
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            // A false flag applies to one write only. The flag is reset to true right after the
            // 2013 path, so the next call writes 2014 format unless Use2014XML is set false again.
            if (!_Use2014XML)
            {
                Write2013XML(writer);
                _Use2014XML = true;
                return;
            }
            Write2014XML(writer);    
        }

        public bool Use2014XML
        {
            get
            {
                return _Use2014XML;
            }
            set
            {
                // Setting this to false affects only the next WriteXml call.
                _Use2014XML = value;
            }
        }


        [XmlIgnore]
        internal bool Edited { get; set; }
        internal double CaptureZoomLevel { get; set; }
        internal double OcrScaling { get; set; }
        internal bool RelaxAsmeStandard { get; set; }

        /// <summary>
        /// Writes only attributes, since the XmlSerializer has already opened the element. Reading
        /// NominalForSerialization and NominalGDT here can rewrite _nominal, _nominalGDT and _tol1
        /// as a side effect.
        /// </summary>
        private void Write2014XML(XmlWriter writer)
        {
            // Characteristic
            writer.WriteAttributeString("CharacteristicNumber", this.CharacteristicNumber);
            writer.WriteAttributeString("BalloonNumber", this.BalloonNumber);
            writer.WriteStartAttribute("PageNumber");
            writer.WriteValue(this.PageNumber);
            writer.WriteEndAttribute();
            writer.WriteAttributeString("SourceName", this.FileName);
            writer.WriteAttributeString("Zone", this.CharacteristicZone);
            writer.WriteAttributeString("ZoomFactor", this.ZoomFactor.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Nominal is written from NominalForSerialization, the normalized plain form, whatever
            // the UseGDTFont mode, and the GDT form is written beside it.
            writer.WriteAttributeString("Nominal", this.NominalForSerialization);
            writer.WriteAttributeString("NominalGDT", this.NominalGDT);
            writer.WriteAttributeString("Tol1Prefix", this.Tol1Prefix);
            writer.WriteAttributeString("Tol2Prefix", this.Tol2Prefix);
            // Tol1 is written after NominalGDT, so a tolerance filled in by that getter's repair
            // is included.
            writer.WriteAttributeString("Tol1", this.Tol1);
            writer.WriteAttributeString("Tol2", this.Tol2);
            writer.WriteAttributeString("Tol1Conditions", this.Tol1Conditions);
            writer.WriteAttributeString("Tol2Conditions", this.Tol2Conditions);
            writer.WriteAttributeString("PrimaryDatum", this.PrimaryDatum);
            writer.WriteAttributeString("SecondaryDatum", this.SecondaryDatum);
            writer.WriteAttributeString("TertiaryDatum", this.TertiaryDatum);
            writer.WriteAttributeString("PrimaryDatumConditions", this.PrimaryDatumConditions);
            writer.WriteAttributeString("SecondaryDatumConditions", this.SecondaryDatumConditions);
            writer.WriteAttributeString("TertiaryDatumConditions", this.TertiaryDatumConditions);
            // Tolerances and limits are written raw from the invariant fields, not through the
            // localizing properties, so the XML does not depend on the current culture.
            writer.WriteAttributeString("PlusTol", this.GetPlusTolInvariant());
            writer.WriteAttributeString("MinusTol", this.GetMinusTolInvariant());
            writer.WriteAttributeString("UpperLimit", this.GetUpperLimitInvariant());
            writer.WriteAttributeString("LowerLimit", this.GetLowerLimitInvariant());
            writer.WriteAttributeString("SubType", this.SubType);
            writer.WriteAttributeString("UofM", this.UofM);
            // bool.ToString ignores the provider and always gives "True" or "False".
            writer.WriteAttributeString("DefaultPlusToleranced", this.DefaultPlusToleranced.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("DefaultMinusToleranced", this.DefaultMinusToleranced.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Quantity is written under the attribute name "Places".
            writer.WriteAttributeString("Places", this.Quantity.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // FitType is written as its underlying integer, not its enum name.
            writer.WriteAttributeString("FitType", ((int)this.FitType).ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("FitGrade", this.FitGrade);
            writer.WriteAttributeString("Comments", this.Comments);
            writer.WriteAttributeString("Operation", this.Operation);
            writer.WriteAttributeString("NCNumber", this.NCNumber);
            writer.WriteAttributeString("Classification", this.Classification);
            writer.WriteAttributeString("InspectionMethod", this.InspectionMethod);
            writer.WriteAttributeString("OCRText", this.OCRText);
            writer.WriteAttributeString("Basic", this.Basic.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Key", this.Key.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // RefChar is written under the attribute name "ForReference".
            writer.WriteAttributeString("ForReference", this.RefChar.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // The "N" format gives 32 hex digits with no hyphens.
            writer.WriteAttributeString("Guid", this.Guid.ToString("N", System.Globalization.CultureInfo.InvariantCulture));
         }

        private void Write2013XML(XmlWriter writer)
        {
        }

        #endregion

        internal void SetCustomFieldValue(string name, object value)
        {
        }

        internal AttributeCollection GetAttributes()
        {
            // Returns an empty collection, so no attributes are reported for this object.
            return new AttributeCollection(Array.Empty<Attribute>());
        }

        internal string GetClassName()
        {
            return GetType().Name;
        }

        internal string GetComponentName()
        {
            return GetType().FullName;
        }

        internal TypeConverter GetConverter()
        {
            return null;
        }

        internal EventDescriptor GetDefaultEvent()
        {
            return null;
        }

        public object GetEditor(Type editorBaseType)
        {
            return null;
        }

        public EventDescriptorCollection GetEvents()
        {
            // Passing null gives an empty event collection.
            return new EventDescriptorCollection(null);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return new EventDescriptorCollection(null);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // This object is the owner of every property.
            return this;
        }

        public object Clone()
        {
            // Goes through the copy constructor, so the clone receives a new Guid and never Equals
            // its source, even though every copied field matches.
            return new IXCharacteristic(this);
        }


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        public void LockOnPropertyChangedEvent()
        {
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
        }

        #endregion

        #region IEquatable<Characteristic> Members

        public bool Equals(ICharacteristic other)
        {
            // Identity is the Guid alone. A null argument returns false, and other fields are not
            // compared.
            return (other != null) && (this.Guid.Equals(other.Guid));
        }

        #endregion

        #region IComparable<Characteristic> Members

        public int CompareTo(ICharacteristic other)
        {
            // A new comparer is made on every call. A null other throws when its
            // CharacteristicNumber is read.
            IComparer<string> comparer = new BelnoVio.Model.AttributeIDComparer();

            return comparer.Compare(this.CharacteristicNumber, other.CharacteristicNumber);
        }
        #endregion

        #region GetHashCode
        public override int GetHashCode()
        {
            // This stays consistent with Equals because both use only the Guid.
            return Guid.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Any object that is not an IXCharacteristic, including another ICharacteristic
            // implementation, becomes null here and compares unequal.
            return Equals(obj as IXCharacteristic);
        }
        #endregion
    }
}
