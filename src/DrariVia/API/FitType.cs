/*
 * None is 0, so an unset FitType field reads as no fit.
 */
namespace DrariVia.API
{
  public enum FitType
  {
    None = 0,
    HoleFit,
    ShaftFit
  };
}
