/*
 * Balloon outlines numbered from 0; Circle is 0 and so is the default.
 */
namespace DrariVia.API
{
  public enum BalloonShape
  {
    Circle = 0,
    Triangle,
    Hexagon,
    Diamond,
    VDABalloon
  };
}
