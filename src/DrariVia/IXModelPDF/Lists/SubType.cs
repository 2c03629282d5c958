/*
 * Describes one subtype of an inspection attribute: a name, an AttributeType, the units it may use
 * and a default unit, laid out for XmlSerializer. The units array is written to XML as a single
 * comma-separated string through UnitsAsString. Two subtypes count as equal when their type and
 * name match regardless of name case.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using DrariVia.API;

namespace DrariVia.IXModelPDF.Lists
{
    [XmlRoot]
    internal class SubType : InspectionListObject
    {
        private AttributeType type;
        private string[] units;
        private string defaultUnit;
        public SubType() { }

        public SubType(string name, AttributeType type, string[] units, string defaultUnit) : base(name)
        {
            this.type = type;
            this.units = units;
            this.defaultUnit = defaultUnit;
        }

        /// <summary>
        /// The clone receives the same units array, not a copy. Because Id is not passed, the clone
        /// gets the default Id of -1.
        /// </summary>
        public SubType Clone()
        {
            return new SubType(this.Name, this.Type, this.Units, this.defaultUnit);
        }

        /// <summary>
        /// Its empty name makes IsValid return false.
        /// </summary>
        public static SubType CreateEmptySubType()
        {
            return new SubType("", AttributeType.Other, new string[0],"");
        }

        [XmlElement()]
        public override string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }


        [XmlIgnore]
        public string[] Units
        {
            get
            {
                return units;
            }
            set
            {
                units = value;
            }
        }

        /// <summary>
        /// This is serialized under the element name Units in place of the ignored array, so the
        /// XML holds one comma-separated string.
        /// </summary>
        [XmlElement("Units")]
        public string UnitsAsString
        {
            // Joins units with commas, for example {"mm","in"} gives "mm,in"; null units, as for
            // the registered subtypes, give an empty string.
            get
            {
                StringBuilder b = new StringBuilder();
                for (int i = 0; units != null && i < units.Length; i++)
                {
                    if (i == (units.Length - 1))
                    {
                        b.Append(units[i]);
                    }
                    else
                    {
                        b.Append(units[i] + ",");
                    }
                }
                return b.ToString();
            }
            set
            {
                // The setter splits on commas, drops empty pieces and trims each piece, so " mm,
                // in ,," gives {"mm","in"}; null gives an empty array.
                if (value != null)
                {
                    string[] parsed = value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (parsed != null)
                    {
                        units = new string[parsed.Length];
                        for (int i = 0; i < parsed.Length; i++)
                        {
                            units[i] = parsed[i].Trim();
                        }
                    }
                }
                else
                {
                    units = new string[0];
                }
            }
        }

        [XmlElement()]
        public AttributeType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// The Id stays -1 until it is set, as for every subtype built by the constructors.
        /// </summary>
        private int _id = -1;
        [XmlElement()]
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        [XmlElement()]
        public string DefaultUnit
        {
            get
            {
                return defaultUnit;
            }
            set
            {
                defaultUnit = value;
            }
        }

        /// <summary>
        /// Subtypes are equal when both have the same Type and their names match ignoring case.
        /// Otherwise, including when this name is null, base.Equals is used; InspectionListObject
        /// does not override it, so only the same instance is then equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            SubType p = obj as SubType;
            if (p != null && name != null)
            {
                if (this.Type == p.Type && name.Equals(p.name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// The hash ignores the name's case, as Equals does, so equal subtypes hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            if (name != null)
            {
                return StringComparer.InvariantCultureIgnoreCase.GetHashCode(name);
            }

            return base.GetHashCode();
        }
    }
}
