/*
 * Groups length and angular tolerances, each as one list of precision tolerances and one list of
 * range tolerances. In XML each list is its own named array element, and every entry in it is an
 * element named Item.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BelnoVio.Model
{
    public class Tolerances
    {
        [XmlArray("LengthPrecisionTolerances"), XmlArrayItem(Type = typeof(PrecisionTolerance), ElementName = "Item")]
        public List<PrecisionTolerance> LengthPrecisionTolerances;

        [XmlArray("AngularPrecisionTolerances"), XmlArrayItem(Type = typeof(PrecisionTolerance), ElementName = "Item")]
        public List<PrecisionTolerance> AngularPrecisionTolerances;

        [XmlArray("LengthRangeTolerances"), XmlArrayItem(Type = typeof(RangeTolerance), ElementName = "Item")]
        public List<RangeTolerance> LengthRangeTolerances;

        [XmlArray("AngularRangeTolerances"), XmlArrayItem(Type = typeof(RangeTolerance), ElementName = "Item")]
        public List<RangeTolerance> AngularRangeTolerances;

        /// <summary>
        /// An integer that defaults to 0; this class stores it without interpreting it.
        /// </summary>
        [XmlAttribute(AttributeName = "ToleranceSource")]
        public int ToleranceSource;
        
        /// <summary>
        /// XmlSerializer also calls this parameterless constructor, so every instance starts with
        /// four empty lists rather than null ones.
        /// </summary>
        public Tolerances()
        {
            LengthPrecisionTolerances = new List<PrecisionTolerance>();
            AngularPrecisionTolerances = new List<PrecisionTolerance>();
            LengthRangeTolerances = new List<RangeTolerance>();
            AngularRangeTolerances = new List<RangeTolerance>();
            ToleranceSource = 0;
        }
    }
}
