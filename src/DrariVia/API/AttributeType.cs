/*
 * Kinds of annotation, each with the text XmlSerializer reads and writes for it; Note is first, so
 * an unset value reads as Note.
 */
namespace DrariVia.API
{
  public enum AttributeType {
    [System.Xml.Serialization.XmlEnum("NOTE")]
    Note,
    [System.Xml.Serialization.XmlEnum("DIMENSION")]
    Dimension,
    [System.Xml.Serialization.XmlEnum("GEOMETRIC TOLERANCE")]
    GeomTolerance,
    [System.Xml.Serialization.XmlEnum("SYMBOL")]
    Symbol,
    [System.Xml.Serialization.XmlEnum("HOLE  CALLOUT")]
    HoleCallout,
    [System.Xml.Serialization.XmlEnum("OTHER")]
    Other
  };
}
