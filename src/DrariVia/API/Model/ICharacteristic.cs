/*
 * Contract for one inspection characteristic. It combines the measurable values from IMeasurable
 * with numbering, balloon, page and bookkeeping data, and defines equality and ordering between
 * characteristics. Numbering, page, file, zone and Guid are read-only through this interface,
 * while the descriptive fields can also be set.
 */
using System;
using DrariVia.API.Model.Properties;

namespace DrariVia.API.Model
{
  public interface ICharacteristic : IMeasurable, IEquatable<ICharacteristic>, IComparable<ICharacteristic>
  {
    System.Int32 MajorNumber { get; }

    System.Int32 MinorNumber { get; }

    System.String CharacteristicNumber { get; }

    System.String BalloonNumber { get; }

    System.Int32 Quantity { get; set; }

    System.Boolean Key { get; set; }

    FitType FitType { get; set; }

    System.String FitGrade { get; set; }

    System.String Comments { get; set; }

    System.String InspectionMethod { get; set; }

    System.String Operation { get; set; }

    System.String Classification { get; set; }

    System.String NCNumber { get; set; }

    System.String UofM { get; set; }

    System.Int32 PageNumber { get; }

    System.String FileName { get; }

    System.String CharacteristicZone { get; }

    /// <summary>
    /// Each of PlusTol, MinusTol, UpperLimit and LowerLimit also gets a set/get pair as an
    /// invariant string and as a decimal, alongside the string properties of the same names
    /// inherited from IMeasurable.
    /// </summary>
    void SetPlusTolInvariant(string value);

    System.String GetPlusTolInvariant();

    void SetPlusTolNumeric(decimal value);

    decimal GetPlusTolNumeric();

    void SetMinusTolInvariant(string value);

    System.String GetMinusTolInvariant();

    void SetMinusTolNumeric(decimal value);

    decimal GetMinusTolNumeric();

    void SetUpperLimitInvariant(string value);

    System.String GetUpperLimitInvariant();

    void SetUpperLimitNumeric(decimal value);

    decimal GetUpperLimitNumeric();

    void SetLowerLimitInvariant(string value);

    System.String GetLowerLimitInvariant();

    void SetLowerLimitNumeric(decimal value);

    decimal GetLowerLimitNumeric();

    bool DoesNotHaveImage();
    System.Guid Guid { get; }
  }
}
