/*
 * Base class for named list entries: subclasses provide the Name property, and IsValid reports
 * whether the protected name field is neither null nor empty.
 */
using System.Xml.Serialization;

namespace DrariVia.IXModelPDF.Lists
{
    public abstract class InspectionListObject
    {
        protected string name;

        [XmlIgnore]
        public abstract string Name
        {
            get;
            set;
        }

        public InspectionListObject() { }

        public InspectionListObject(string name)
        {
            this.name = name;
        }

        public bool IsValid()
        {
            return !string.IsNullOrEmpty(name);
        }
    }
}
