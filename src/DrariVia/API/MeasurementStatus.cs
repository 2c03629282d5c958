/*
 * Measurement outcomes; Unknown comes first, so it is the default value 0.
 */
namespace DrariVia.API
{
  public enum MeasurementStatus
  {
    Unknown,
    Pass,
    MarginalPass,
    Fail
  }
}
