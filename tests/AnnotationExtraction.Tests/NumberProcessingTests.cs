/*
 * Checks that the decimal separator shown in text follows the shared setting in
 * IXNumberProcessingUtil. Invariant accessors still give a dot. Tolerance table entries keep their
 * values and equality through an XmlSerializer round trip. The separator is static state, so both
 * tests set it back to a dot to keep other tests unaffected.
 */
using System.IO;
using System.Xml.Serialization;
using AnnotationExtraction;
using BelnoVio.Model;
using DrariVia.IXModelPDF;
using DrariVia.Math;
using Xunit;

namespace AnnotationExtraction.Tests
{
    /// <summary>
    /// The decimal separator and the tolerance tables.
    /// </summary>
    public class NumberProcessingTests
    {
        [Fact]
        public void SeparatorIsShownWhileTolerancesStayInvariant()
        {
            IXProcessAnnotation processor = new IXProcessAnnotation();
            // Passing "," here leaves the comma as the shared separator, which is why PlusTol
            // below shows a comma and why the test resets it at the end.
            Assert.Equal("10,5", processor.StripNonNumericPart("Ø10.5 +0.1", ","));

            IXCharacteristic characteristic = new IXCharacteristic();
            // ±0,1 is stored as the plus side and shown signed with the current comma, while
            // GetPlusTolInvariant gives the dot form.
            characteristic.PlusTol = "±0,1";

            Assert.Equal("+0,1", characteristic.PlusTol);
            Assert.Equal("+0.1", characteristic.GetPlusTolInvariant());
            IXNumberProcessingUtil.NumberDecimalSeparator = ".";
        }

        [Fact]
        public void ToleranceTablesRoundTripThroughXml()
        {
            // Set first, because another test may have left the shared separator as a comma.
            IXNumberProcessingUtil.NumberDecimalSeparator = ".";
            Tolerances tolerances = new Tolerances();
            PrecisionTolerance precision = new PrecisionTolerance();
            // Both sides are given unsigned; they are read back as +0.1 and -0.1.
            precision.PlusTol = "0.1";
            precision.MinusTol = "0.1";
            // The second argument comes back as UpperLimit "10.5" after the round trip.
            RangeTolerance range = new RangeTolerance(0, 10.5, "+0.2", "-0.2");
            tolerances.LengthPrecisionTolerances.Add(precision);
            tolerances.LengthRangeTolerances.Add(range);

            XmlSerializer serializer = new XmlSerializer(typeof(Tolerances));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, tolerances);
            Tolerances read = (Tolerances)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal("+0.1", read.LengthPrecisionTolerances[0].PlusTol);
            Assert.Equal("-0.1", read.LengthPrecisionTolerances[0].MinusTol);
            // Assert.Equal relies on the types' own equality, so the read entries must match the
            // originals field for field.
            Assert.Equal(precision, read.LengthPrecisionTolerances[0]);
            Assert.Equal(range, read.LengthRangeTolerances[0]);
            Assert.Equal("10.5", read.LengthRangeTolerances[0].UpperLimit);
        }
    }
}
