/*
 * Holds export settings for PDF, Excel and image output, plus connection settings for an Aras
 * server. XmlSerializer writes each public field as an XML attribute of the same name. The field
 * initializers act as defaults when an attribute is absent, because the serializer only overwrites
 * fields it finds. Equality and hashing both cover all eighteen fields, so two instances are equal
 * only when every value matches.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace BelnoVio.Model
{
    internal class FileExport : IEquatable<FileExport>
    {
        /// <summary>
        /// PDFPrompt and PDFMarkupsAsAnnotations default to true; PDFIncludeWatermark defaults to
        /// false. PDFWatermarkLocation is a plain integer that defaults to 0.
        /// </summary>
        [XmlAttribute(AttributeName = "PDFSuffix")] public string PDFSuffix = String.Empty;
        [XmlAttribute(AttributeName = "PDFPrefix")] public string PDFPrefix = String.Empty;
        [XmlAttribute(AttributeName = "PDFPrompt")] public bool PDFPrompt = true;
        [XmlAttribute(AttributeName = "PDFMarkupsAsAnnotations")] public bool PDFMarkupsAsAnnotations = true;
        [XmlAttribute(AttributeName = "PDFIncludeWatermark")] public bool PDFIncludeWatermark = false;
        [XmlAttribute(AttributeName = "PDFWatermarkLocation")] public int PDFWatermarkLocation = 0;

        /// <summary>
        /// The image settings are serialized like the Excel ones. ImageZoomFactor and
        /// ImageContrastValue both start at 1, and ImageResizeOption at 0.
        /// </summary>
        [XmlAttribute(AttributeName = "ExcelSuffix")] public string ExcelSuffix = String.Empty;
        [XmlAttribute(AttributeName = "ExcelPrefix")] public string ExcelPrefix = String.Empty;
        [XmlAttribute(AttributeName = "ImageZoomFactor")] public double ImageZoomFactor = 1;
        [XmlAttribute(AttributeName = "ImageContrastValue")] public int ImageContrastValue = 1;
        [XmlAttribute(AttributeName = "ImageResizeOption")] public int ImageResizeOption = 0;
        [XmlAttribute(AttributeName = "ExcelAutoSizeCellWidths")] public bool ExcelAutoSizeCellWidths = true;
        [XmlAttribute(AttributeName = "ExcelAutoSizeCellHeights")] public bool ExcelAutoSizeCellHeights = true;
        [XmlAttribute(AttributeName = "ExcelAutoSizeImages")] public bool ExcelAutoSizeImages = false;

        /// <summary>
        /// The connection settings are plain string attributes that default to empty, serialized
        /// the same way as every other field here.
        /// </summary>
        [XmlAttribute(AttributeName = "ArasServer")] public string ArasServer = String.Empty;
        [XmlAttribute(AttributeName = "ArasDatabase")] public string ArasDatabase = String.Empty;
        [XmlAttribute(AttributeName = "ArasUsername")] public string ArasUsername = String.Empty;
        [XmlAttribute(AttributeName = "ArasPassword")] public string ArasPassword = String.Empty;

        /// <summary>
        /// Strings compare ordinally through string.Equals, so a null field and an empty one
        /// differ. Doubles use Equals, which treats two NaN values as equal. A field added to this
        /// class must be added here and in GetHashCode together, or equal objects could hash
        /// differently.
        /// </summary>
        public bool Equals(FileExport other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(ArasPassword, other.ArasPassword) && string.Equals(ArasUsername, other.ArasUsername) && string.Equals(ArasDatabase, other.ArasDatabase) && string.Equals(PDFSuffix, other.PDFSuffix) && string.Equals(PDFPrefix, other.PDFPrefix) && PDFPrompt.Equals(other.PDFPrompt) && PDFMarkupsAsAnnotations.Equals(other.PDFMarkupsAsAnnotations) && PDFIncludeWatermark.Equals(other.PDFIncludeWatermark) && PDFWatermarkLocation == other.PDFWatermarkLocation && string.Equals(ExcelSuffix, other.ExcelSuffix) && string.Equals(ExcelPrefix, other.ExcelPrefix) && ImageZoomFactor.Equals(other.ImageZoomFactor) && ImageContrastValue == other.ImageContrastValue && ImageResizeOption == other.ImageResizeOption && ExcelAutoSizeCellWidths.Equals(other.ExcelAutoSizeCellWidths) && ExcelAutoSizeCellHeights.Equals(other.ExcelAutoSizeCellHeights) && ExcelAutoSizeImages.Equals(other.ExcelAutoSizeImages) && string.Equals(ArasServer, other.ArasServer);
        }

        /// <summary>
        /// Null and any object that is not a FileExport are unequal; everything else defers to the
        /// typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            var fileExport = obj as FileExport;
            return fileExport != null && Equals(fileExport);
        }

        /// <summary>
        /// The fields are public and mutable, so changing one after the object is placed in a
        /// hash-based collection changes its hash there.
        /// </summary>
        public override int GetHashCode()
        {
            // Each step multiplies the running value by 397 and XORs in the next field's hash.
            // unchecked lets the multiplication wrap on overflow instead of throwing in a checked
            // build.
            unchecked
            {
                // Null strings contribute 0, matching Equals, where two nulls compare equal.
                var hashCode = (ArasPassword != null ? ArasPassword.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ArasUsername != null ? ArasUsername.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ArasDatabase != null ? ArasDatabase.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (PDFSuffix != null ? PDFSuffix.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (PDFPrefix != null ? PDFPrefix.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ PDFPrompt.GetHashCode();
                hashCode = (hashCode * 397) ^ PDFMarkupsAsAnnotations.GetHashCode();
                hashCode = (hashCode * 397) ^ PDFIncludeWatermark.GetHashCode();
                // Integer fields are mixed in as their own value.
                hashCode = (hashCode * 397) ^ PDFWatermarkLocation;
                hashCode = (hashCode * 397) ^ (ExcelSuffix != null ? ExcelSuffix.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ExcelPrefix != null ? ExcelPrefix.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ImageZoomFactor.GetHashCode();
                hashCode = (hashCode * 397) ^ ImageContrastValue;
                hashCode = (hashCode * 397) ^ ImageResizeOption;
                hashCode = (hashCode * 397) ^ ExcelAutoSizeCellWidths.GetHashCode();
                hashCode = (hashCode * 397) ^ ExcelAutoSizeCellHeights.GetHashCode();
                hashCode = (hashCode * 397) ^ ExcelAutoSizeImages.GetHashCode();
                hashCode = (hashCode * 397) ^ (ArasServer != null ? ArasServer.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
