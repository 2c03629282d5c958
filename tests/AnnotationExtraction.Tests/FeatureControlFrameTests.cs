/*
 * Checks feature control frames both ways: a parsed frame gives symbol subtype, tolerance,
 * conditions and datums. A characteristic rebuilds its frame text and its 'tolerance / zero'
 * nominal. Tests that build a characteristic directly reset the process-wide separator first.
 */
using AnnotationExtraction;
using DrariVia.API;
using DrariVia.GDT;
using DrariVia.IXModelPDF;
using Xunit;

namespace AnnotationExtraction.Tests
{
    /// <summary>
    /// GD&amp;T feature control frames and the frame text rebuilt from a characteristic.
    /// </summary>
    public class FeatureControlFrameTests
    {
        [Fact]
        public void FrameGivesSymbolToleranceConditionsAndDatums()
        {
            // '⌖' maps to Position, the tolerance cell gives prefix and condition M, and each
            // datum cell gives a letter and an optional condition. The pair 0.05 / 0.00 sets the
            // limits; NominalGDT rejoins the cells.
            IIXAnnotationAttribute attribute = new IXProcessAnnotation().parseOCRresult("⌖|_0.05 M|A|B M|C", "3", "3", "GeomTolerance", ".");

            Assert.Equal("Position", attribute.SubType);
            Assert.Equal("Ø", attribute.Tol1Prefix);
            Assert.Equal("M", attribute.Tol1Conditions);
            Assert.Equal("A", attribute.PrimaryDatum);
            Assert.Equal("", attribute.PrimaryDatumConditions);
            Assert.Equal("B", attribute.SecondaryDatum);
            Assert.Equal("M", attribute.SecondaryDatumConditions);
            Assert.Equal("C", attribute.TertiaryDatum);
            Assert.Equal("0.05 / 0.00", attribute.Nominal);
            Assert.True(attribute.IsLimitDimension);
            Assert.Equal("0.05", attribute.UpperLimit);
            Assert.Equal("0.00", attribute.LowerLimit);
            Assert.Equal("⌖|Ø0.05 M|A|B M|C", attribute.NominalGDT);
        }

        [Fact]
        public void AngularityFrameKeepsItsSubtypeThroughTheDisplayName()
        {
            Assert.Equal("Angularity", new IXProcessAnnotation().parseOCRresult("∠|0.1|A", "4", "4", "GeomTolerance", ".").SubType);

            IXCharacteristic characteristic = new IXCharacteristic();
            characteristic.SubType = PreDefinedSubtypes.ANGULARITY;
            // Assigning the display name back must leave the same subtype.
            characteristic.DisplaySubType = characteristic.DisplaySubType;
            Assert.Equal(PreDefinedSubtypes.ANGULARITY, characteristic.SubType);
        }

        [Fact]
        public void SymbolWithNoFramedVersionStaysUnframed()
        {
            // The test expects the first character to pass through unchanged while the second is
            // converted.
            Assert.Equal("\ue121\ue36d", CharacterTranslationUtils.ConvertToFramed("\ue121\ue16d"));
        }

        [Fact]
        public void GTOLOCRReadsAFrameWithoutDatums()
        {
            // With no datum cells the datum loop does not run.
            IIXAnnotationAttribute attribute = new IXProcessAnnotation().processGTOLOCR("⏥|0.1", "");

            Assert.Equal("0.1 / 0.0", attribute.Nominal);
            Assert.Equal("0.1", attribute.UpperLimit);
            Assert.Equal("0.0", attribute.LowerLimit);
        }

        [Theory]
        [InlineData("0.005", "0.005 / 0.000")]
        [InlineData(".005", ".005 / .000")]
        [InlineData("5", "5 / 0")]
        public void ToleranceSetsZeroNominalOfItsPrecision(string tolerance, string nominal)
        {
            // The zero copies the tolerance's decimals and leading zero: 0.005 gives 0.000, .005
            // gives .000, 5 gives 0.
            new IXProcessAnnotation().StripNonNumericPart("", ".");
            IXCharacteristic characteristic = new IXCharacteristic();
            characteristic.Type = AttributeType.GeomTolerance;
            characteristic.Tol1 = tolerance;

            Assert.Equal(nominal, characteristic.Nominal);
        }

        [Fact]
        public void NominalWithoutPairIsRebuiltFromTheFrame()
        {
            new IXProcessAnnotation().StripNonNumericPart("", ".");
            IXCharacteristic characteristic = new IXCharacteristic();
            characteristic.Type = AttributeType.GeomTolerance;
            characteristic.SubType = PreDefinedSubtypes.POSITION;
            characteristic.Tol1 = "0.05";
            characteristic.PrimaryDatum = "A";
            characteristic.Nominal = "POSITION";

            // A nominal that is no pair is replaced by the frame text, with empty cells left out.
            Assert.Equal("⌖|0.05|A", characteristic.Nominal);
        }
    }
}
