/*
 * Geometric tolerance subtypes with their XML text, the same strings that AttrSubType's matching
 * members and PreDefinedSubtypes' constants use. Unlike AttrSubType, this enum is not marked
 * Obsolete. Undefined is value 0, so an unset field serializes as an empty string.
 */
using System.Xml.Serialization;

namespace DrariVia.API
{
  public enum GTOLSubType
  {
    [XmlEnum("")]
    Undefined,

    [XmlEnum("ANGULARITY")]
    Angularity,

    [XmlEnum("CIRCULAR RUNOUT")]
    CircularRunout,

    [XmlEnum("CIRCULARITY")]
    Circularity,

    [XmlEnum("CONCENTRICITY")]
    Concentricity,

    [XmlEnum("CYLINDRICITY")]
    Cylindricity,

    [XmlEnum("FLATNESS")]
    Flatness,

    [XmlEnum("PARALLELISM")]
    Parallelism,

    [XmlEnum("PERPENDICULARITY")]
    Perpendicularity,

    [XmlEnum("POSITION")]
    Position,

    [XmlEnum("PROFILE OF A LINE")]
    ProfileOfLine,

    [XmlEnum("PROFILE OF A SURFACE")]
    ProfileOfSurface,

    [XmlEnum("STRAIGHTNESS")]
    Straightness,

    [XmlEnum("SYMMETRY")]
    Symmetry,

    [XmlEnum("TOTAL RUNOUT")]
    TotalRunout
  }
}
