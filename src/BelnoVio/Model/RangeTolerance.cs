/*
 * Adds a numeric lower and upper limit to the plus/minus tolerance strings of Tolerance. The
 * limits are exposed as doubles and as strings formatted and parsed through NumberProcessing for
 * XML attributes. Equality adds the two limits to the base tolerance comparison.
 */
using System;
using System.Xml.Serialization;
using DrariVia.Math;

namespace BelnoVio.Model
{
    public class RangeTolerance : Tolerance, IEquatable<RangeTolerance>
    {
        private double lowerLimit_;
        private double upperLimit_;

        public RangeTolerance()
        {
            lowerLimit_ = 0;
            upperLimit_ = 0;
            plusTol_ = "0";
            minusTol_ = "0";
        }

        /// <summary>
        /// Assigns plusTol_ and minusTol_ directly, so the strings are stored exactly as passed.
        /// The sign and separator handling of the PlusTol and MinusTol setters is skipped.
        /// </summary>
        public RangeTolerance(double lowerLimit, double upperLimit, string plusTol, string minusTol)
        {
            lowerLimit_ = lowerLimit;
            upperLimit_ = upperLimit;
            plusTol_ = plusTol;
            minusTol_ = minusTol;
        }

        public bool Equals(RangeTolerance other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // base.Equals checks the tolerance strings. The limits then must match exactly under
            // double Equals.
            return base.Equals(other) && lowerLimit_.Equals(other.lowerLimit_) && upperLimit_.Equals(other.upperLimit_);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            var tolerance = obj as RangeTolerance;
            return tolerance != null && Equals(tolerance);
        }

        public override int GetHashCode()
        {
            // Uses the same 397 multiply-and-XOR mix as the base, over the base hash and both
            // limits.
            return (((base.GetHashCode() * 397) ^ lowerLimit_.GetHashCode()) * 397) ^ upperLimit_.GetHashCode();
        }

        [XmlAttribute(AttributeName = "LowerLimit")]
        public string LowerLimit
        {
            // The string form uses NumberProcessing.NumberFormat on read and
            // NumberProcessing.Parse on write. LowerLimitAsDouble reads and writes the same field
            // without conversion.
            get { return lowerLimit_.ToString(NumberProcessing.NumberFormat); }
            set { lowerLimit_ = NumberProcessing.Parse(value); }
        }

        public double LowerLimitAsDouble
        {
            get { return lowerLimit_; }
            set { lowerLimit_ = value; }
        }

        [XmlAttribute(AttributeName = "UpperLimit")]
        public string UpperLimit
        {
            // Mirrors LowerLimit for the upper bound, sharing its field with UpperLimitAsDouble.
            get { return upperLimit_.ToString(NumberProcessing.NumberFormat); }
            set { upperLimit_ = NumberProcessing.Parse(value); }
        }

        public double UpperLimitAsDouble
        {
            get { return upperLimit_; }
            set { upperLimit_ = value; }
        }
    }
}
