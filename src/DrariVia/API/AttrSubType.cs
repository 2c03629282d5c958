/*
 * Set of annotation subtypes that covers both dimension kinds and geometric tolerance kinds, each
 * with its XML text. It is marked Obsolete, so any use raises a compiler warning. Its geometric
 * members use the same XML text as GTOLSubType.
 */
using System;
using System.Xml.Serialization;

namespace DrariVia.API
{
  [Obsolete]
  public enum AttrSubType
  {
    /// <summary>
    /// Undefined is the first member, so it has value 0, is the default, and serializes as an empty
    /// string.
    /// </summary>
    [XmlEnum("")]
    Undefined,


    [XmlEnum("ANGULAR")]
    Angular,

    [XmlEnum("LINEAR")]
    Linear,

    [XmlEnum("DIAMETRIC")]
    Diametric,

    [XmlEnum("RADIAL")]
    Radial,

    [XmlEnum("WELD")]
    Weld,

    /// <summary>
    /// PreDefinedSubtypes spells this subtype SURFACE ROUGHNESS instead.
    /// </summary>
    [XmlEnum("SURFACE FINISH")]
    SurfaceFinish,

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
  };
}
