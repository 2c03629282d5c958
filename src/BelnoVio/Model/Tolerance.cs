/*
 * Abstract base holding a plus and a minus tolerance as strings, both "0" until set. Its XML
 * attribute properties pass values through NumberProcessing on the way in and out.
 */
using System;
using System.Xml.Serialization;
using DrariVia.Math;

namespace BelnoVio.Model
{
    public abstract class Tolerance : IEquatable<Tolerance>
    {
        protected String plusTol_;
        protected String minusTol_;

        protected Tolerance()
        {
            plusTol_ = "0";
            minusTol_ = "0";
        }

        public bool Equals(Tolerance other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Compares the stored strings ordinally, so two values that differ only in formatting
            // are unequal.
            return string.Equals(plusTol_, other.plusTol_) && string.Equals(minusTol_, other.minusTol_);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Any subclass instance passes this cast, and the typed Equals then compares only the
            // two tolerance strings.
            var tolerance = obj as Tolerance;
            return tolerance != null && Equals(tolerance);
        }

        public override int GetHashCode()
        {
            // Null strings contribute 0, and the plus hash is multiplied by 397 before the XOR.
            return ((plusTol_ != null ? plusTol_.GetHashCode() : 0) * 397) ^ (minusTol_ != null ? minusTol_.GetHashCode() : 0);
        }

        [XmlAttribute(AttributeName = "PlusTol")]
        public String PlusTol
        {
            get { return NumberProcessing.replaceSeparatorsWithDefaultSeparator(plusTol_); }
            // Stores the value after addPlusSign and then separator replacement. The getter
            // applies separator replacement again on read.
            set { plusTol_ = NumberProcessing.replaceSeparatorsWithDefaultSeparator(NumberProcessing.addPlusSign(value)); }
        }

        [XmlAttribute(AttributeName = "MinusTol")]
        public String MinusTol
        {
            get { return NumberProcessing.replaceSeparatorsWithDefaultSeparator(minusTol_); }
            // Mirrors PlusTol, using addMinusSign instead.
            set { minusTol_ = NumberProcessing.replaceSeparatorsWithDefaultSeparator(NumberProcessing.addMinusSign(value)); }
        }
    }
}
