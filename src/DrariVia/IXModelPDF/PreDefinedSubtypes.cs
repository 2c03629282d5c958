/*
 * Standard values for the free-text SubType string. Most of them match the XML text of AttrSubType
 * and GTOLSubType members. SURFACEROUGHNESS differs from AttrSubType's SURFACE FINISH, and
 * AUTOBALLOON and SMARTEXTRACT have no enum counterpart.
 */
using System;

namespace DrariVia.IXModelPDF
{
  //Commonly used subtypes
  public static class PreDefinedSubtypes
  {
    /// <summary>
    /// Being const, each value is copied into calling assemblies at compile time, so changing one
    /// requires those assemblies to be rebuilt. UNDEFINED is the empty string, the same text the
    /// Undefined members of both enums serialize to.
    /// </summary>
    public const String UNDEFINED = "";
    public const String ANGULAR = "ANGULAR";
    public const String LINEAR = "LINEAR";
    public const String DIAMETRIC = "DIAMETRIC";
    public const String RADIAL = "RADIAL";
    public const String WELD = "WELD";
    public const String SURFACEROUGHNESS = "SURFACE ROUGHNESS";
    public const String ANGULARITY = "ANGULARITY";
    public const String CIRCULARRUNOUT = "CIRCULAR RUNOUT";
    public const String CIRCULARITY = "CIRCULARITY";
    public const String CONCENTRICITY = "CONCENTRICITY";
    public const String CYLINDRICITY = "CYLINDRICITY";
    public const String FLATNESS = "FLATNESS";
    public const String PARALLELISM = "PARALLELISM";
    public const String PERPENDICULARITY = "PERPENDICULARITY";
    public const String POSITION = "POSITION";
    public const String PROFILEOFALINE = "PROFILE OF A LINE";
    public const String PROFILEOFASURFACE = "PROFILE OF A SURFACE";
    public const String STRAIGHTNESS = "STRAIGHTNESS";
    public const String SYMMETRY = "SYMMETRY";
    public const String TOTALRUNOUT = "TOTAL RUNOUT";
    public const String AUTOBALLOON = "AUTOBALLOON";
    public const String SMARTEXTRACT = "SMART EXTRACT";
  }
}
