/*
 * Holds a characteristic's balloon position, which is written as an XML attribute when serialized.
 * It implements ICloneable by building a new instance that is given the current BalloonPosition
 * value.
 */
using System;
using System.Xml.Serialization;
using DrariVia.API;
using DrariVia.API.Model.Properties;

namespace BelnoVio.Model.Properties
{
    internal sealed class CharacteristicProperties :
        ICharacteristicProperties, ICloneable
    {
        #region ICharacteristicProperties Members

        [XmlAttribute()]
        public BalloonPosition BalloonPosition
        {
            get;
            set;
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            return new CharacteristicProperties()
            {
                BalloonPosition = BalloonPosition,
            };
        }

        #endregion
    }
}
