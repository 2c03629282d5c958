/*
 * Static registry of subtypes, seeded with four Dimension subtypes on first use of the class and
 * shared by all callers through Items. Lookups go by type and case-insensitive name, by type alone
 * to build a selection list, or by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DrariVia.API;
using DrariVia.IXModelPDF.Lists;

namespace DrariVia.IXModelPDF
{
    internal static class SubTypes
    {
        private static List<SubType> _list;

        static SubTypes()
        {
            _list = new List<SubType>();
            _list.Add(new SubType("ANGULAR", AttributeType.Dimension, null, null));
            _list.Add(new SubType("LINEAR", AttributeType.Dimension, null, null));
            _list.Add(new SubType("RADIAL", AttributeType.Dimension, null, null));
            _list.Add(new SubType("DIAMETRIC", AttributeType.Dimension, null, null));
        }

        public static List<SubType> Items { get { return _list; } }


        /// <summary>
        /// Returns the first entry whose Type matches and whose non-empty name equals name ignoring
        /// case, or null when none does.
        /// </summary>
        public static SubType GetSubTypeByName(AttributeType type, string name)
        {
            SubType result = null;

            foreach (SubType p in _list)
            {
                if (p.Type == type && !string.IsNullOrEmpty(p.Name) && p.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    result = p;
                    break;
                }
            }

            return result;
        }


        public static string[] GetSubTypes(AttributeType type)
        {
            List<string> result = new List<string>();
            // The empty first entry lets a list offer no subtype. For Dimension the result is "",
            // "ANGULAR", "LINEAR", "RADIAL", "DIAMETRIC" unless Items has been changed.
            result.Add("");
            foreach (SubType p in _list)
            {
                if (p.Type == type)
                {
                    result.Add(p.Name);
                }
            }

            return result.ToArray();
        }

        public static SubType Get(SubTypeIds id)
        {
            // Returns null when no entry has that Id; the seeded entries keep Id -1 unless it is
            // set through Items.
            return _list.FirstOrDefault(st => st.Id == (int)id);
        }
    }
}
