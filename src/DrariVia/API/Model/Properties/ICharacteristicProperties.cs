/*
 * Cloneable property set whose single member is BalloonPosition.
 */
using System;

namespace DrariVia.API.Model.Properties
{
  public interface ICharacteristicProperties : ICloneable
  {
    BalloonPosition BalloonPosition
    {
      get;
      set;
    }
  };
}
