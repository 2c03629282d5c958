/*
 * Eight balloon anchor spots numbered 0 to 7, running clockwise from MiddleLeft.
 */
namespace DrariVia.API
{
  public enum BalloonPosition
  {
    MiddleLeft = 0,
    TopLeft,
    TopCenter,
    TopRight,
    MiddleRight,
    BottomRight,
    BottomCenter,
    BottomLeft
  };
}
