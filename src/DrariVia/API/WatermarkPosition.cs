/*
 * Eight watermark spots, two per page edge, numbered from 0 at TopEdgeLeft.
 */
namespace DrariVia.API
{
  public enum WatermarkPosition
  {
    TopEdgeLeft = 0,
    TopEdgeRight,
    LeftEdgeTop,
    LeftEdgeBottom,
    RightEdgeTop,
    RightEdgeBottom,
    BottomEdgeLeft,
    BottomEdgeRight
  };
}
