/*
 * UserDefined is first and so the default; CMM follows as 1.
 */
namespace DrariVia.API
{
  public enum MeasurementType
  {
    UserDefined,
    CMM
  }
}
