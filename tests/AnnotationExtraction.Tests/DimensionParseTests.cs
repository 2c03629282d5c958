/*
 * Checks the dimension parse end to end through IXProcessAnnotation.parseOCRresult. It covers
 * toleranced, plain, reference, basic, limit, MIN and MAX texts and a comma separator. Tests run
 * one at a time because each parse replaces the process-wide decimal separator, and one test
 * changes the shared DecorateNominals setting.
 */
using AnnotationExtraction;
using BelnoVio.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AnnotationExtraction.Tests
{
    /// <summary>
    /// The dimension parse as a COM client calls it, through IXProcessAnnotation.
    /// </summary>
    public class DimensionParseTests
    {
        /// <summary>
        /// Passes a separator on every call, so each test resets the process-wide separator that an
        /// earlier test, such as the comma case, may have changed.
        /// </summary>
        private static IIXAnnotationAttribute Parse(string text, string type = "Dimension", string separator = ".")
        {
            return new IXProcessAnnotation().parseOCRresult(text, "1", "1", type, separator);
        }

        /// <summary>
        /// Each limit is the nominal plus one signed tolerance: 10.5 + 0.1 gives 10.6 and 10.5 +
        /// (-0.2) gives 10.3. Decimal addition keeps the wider precision, so 10.50 + 0.1 gives
        /// 10.60.
        /// </summary>
        [Theory]
        [InlineData("Ø10.5 +0.1/-0.2", "10.5", "+0.1", "-0.2", "10.6", "10.3", "Diameter")]
        [InlineData("R5 ±0.05", "5", "+0.05", "-0.05", "5.05", "4.95", "Radius")]
        [InlineData("45^ `1^", "45", "+1", "-1", "46", "44", "Angular")]
        [InlineData("10.50\r+0.1\r-0.25", "10.50", "+0.1", "-0.25", "10.60", "10.25", "Linear")]
        public void TolerancedDimensionGivesLimitsAndSubtype(string text, string nominal, string plusTol, string minusTol, string upper, string lower, string subType)
        {
            IIXAnnotationAttribute attribute = Parse(text);

            Assert.Equal(nominal, attribute.Nominal);
            Assert.Equal(plusTol, attribute.PlusTol);
            Assert.Equal(minusTol, attribute.MinusTol);
            Assert.Equal(upper, attribute.UpperLimit);
            Assert.Equal(lower, attribute.LowerLimit);
            Assert.Equal(subType, attribute.SubType);
            // A backquote is expected to count as symmetric just as '±' does, because the flag is
            // read from the translated text.
            Assert.Equal(text.Contains("±") || text.Contains("`"), attribute.IsSymmetricalTolerance);
            // OCRText keeps the raw input, not the translated text.
            Assert.Equal(text, attribute.OCRText);
        }

        [Fact]
        public void StackedPlusWithLoneMinusKeepsThePlusSide()
        {
            // A lone '-' reads as no number, so only the upper limit 10 + 0.1 = 10.1 is set.
            IIXAnnotationAttribute attribute = Parse("10\r+0.1\r-");

            Assert.Equal("+0.1", attribute.PlusTol);
            Assert.Equal("-", attribute.MinusTol);
            Assert.Equal("10.1", attribute.UpperLimit);
            Assert.Equal("", attribute.LowerLimit);
        }

        [Fact]
        public void PlainNominalHasNoTolerancesAndIsDefaultToleranced()
        {
            // With no tolerance in the text, no limit is computed; the empty string checks that
            // empty input parses without failing.
            foreach (string text in new[] { "25.4", "" })
            {
                IIXAnnotationAttribute attribute = Parse(text);

                Assert.Equal(text, attribute.Nominal);
                Assert.Equal("", attribute.PlusTol);
                Assert.Equal("", attribute.MinusTol);
                Assert.Equal("", attribute.UpperLimit);
                Assert.Equal("", attribute.LowerLimit);
                Assert.True(attribute.DefaultPlusToleranced);
                Assert.True(attribute.DefaultMinusToleranced);
            }
        }

        [Theory]
        [InlineData("(12.5)")]
        [InlineData("12.5 REF")]
        public void ReferenceDimensionStripsItsMarks(string text)
        {
            IIXAnnotationAttribute attribute = Parse(text);

            Assert.Equal("12.5", attribute.Nominal);
            Assert.True(attribute.RefChar);
            // A reference dimension skips the tolerance search, so PlusTol stays empty.
            Assert.Equal("", attribute.PlusTol);
        }

        [Fact]
        public void DecorateNominalsKeepsTheReferenceBraces()
        {
            Settings.Default.DecorateNominals = true;
            try
            {
                Assert.Equal("(12.5)", Parse("(12.5)").Nominal);
            }
            finally
            {
                // The setting is shared, so it is put back in finally; the reference test above
                // expects an undecorated nominal.
                Settings.Default.DecorateNominals = false;
            }
        }

        [Fact]
        public void BoxedNominalIsBasic()
        {
            // The '|' frame marks a basic nominal, which takes no tolerances.
            IIXAnnotationAttribute attribute = Parse("|25.4|");

            Assert.Equal("25.4", attribute.Nominal);
            Assert.True(attribute.Basic);
            Assert.False(attribute.RefChar);
        }

        [Fact]
        public void LimitPairGivesLargerUpperAndSmallerLower()
        {
            // setLimits splits on '/': 10.2 >= 10.0 gives upper 10.2 and lower 10.0, keeping the
            // trailing zero. A limit pair takes no tolerances.
            IIXAnnotationAttribute attribute = Parse("10.2 / 10.0");

            Assert.Equal("10.2 / 10.0", attribute.Nominal);
            Assert.True(attribute.IsLimitDimension);
            Assert.Equal("10.2", attribute.UpperLimit);
            Assert.Equal("10.0", attribute.LowerLimit);
            Assert.Equal("", attribute.PlusTol);
        }

        [Fact]
        public void MinAndMaxSetOnlyTheirOwnLimit()
        {
            IIXAnnotationAttribute min = Parse("5 MIN");
            IIXAnnotationAttribute max = Parse("5 MAX");

            // The nominal parse drops the space; the leading 5 still reads, and only the MIN or
            // MAX side's limit is set.
            Assert.Equal("5MIN", min.Nominal);
            Assert.True(min.IsMinDimension);
            Assert.Equal("5", min.LowerLimit);
            Assert.Equal("", min.UpperLimit);
            Assert.True(max.IsMaxDimension);
            Assert.Equal("5", max.UpperLimit);
            Assert.Equal("", max.LowerLimit);
        }

        [Fact]
        public void CommaSeparatorIsUsedForEveryNumber()
        {
            // Tolerances are searched with ',' turned into '.' and returned with ','. So 10,5 +
            // 0,1 gives 10,6 and 10,5 - 0,1 gives 10,4.
            IIXAnnotationAttribute attribute = Parse("10,5 ±0,1", separator: ",");

            Assert.Equal("10,5", attribute.Nominal);
            Assert.Equal("+0,1", attribute.PlusTol);
            Assert.Equal("-0,1", attribute.MinusTol);
            Assert.Equal("10,6", attribute.UpperLimit);
            Assert.Equal("10,4", attribute.LowerLimit);
        }

        [Fact]
        public void UnknownTypeIsParsedAsDimension()
        {
            // An unrecognised type name is expected to fall back to Dimension and still get a
            // subtype and the limits 6.1 and 5.9.
            IIXAnnotationAttribute attribute = Parse("_6 `0.1", "Dimensoin");

            Assert.Equal("Dimension", attribute.Type);
            Assert.Equal("6", attribute.Nominal);
            Assert.Equal("Diameter", attribute.SubType);
            Assert.Equal("6.1", attribute.UpperLimit);
            Assert.Equal("5.9", attribute.LowerLimit);
        }
    }
}
