/*
 * Ordering direction choices; Clockwise is 0 and None comes last.
 */
namespace DrariVia.API
{
  public enum Sort
  {
    Clockwise,
    Counterclockwise,
    None
  }
}
