/*
 * Measurable values held as strings, plus the reference and basic flags, the attribute type and a
 * free-text subtype.
 */
using System;

namespace DrariVia.API.Model
{
  public interface IMeasurable
  {
    String PlusTol { get; set; }

    String MinusTol { get; set; }

    String Nominal { get; set; }

    String UpperLimit { get; set; }

    String LowerLimit { get; set; }

    Boolean RefChar { get; set; }

    Boolean Basic { get; set; }

    AttributeType Type { get; set; }

    String SubType { get; set; }
  };
}
