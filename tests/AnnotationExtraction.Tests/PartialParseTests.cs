/*
 * Exercises IXProcessAnnotation methods that each parse one part of an annotation and take the
 * other parts as seed values. The cases cover a tolerance with a given nominal, a nominal with
 * given tolerances, and a symbol text holding both. It also covers the plus or minus side alone.
 * Limits are the nominal plus each signed tolerance.
 */
using AnnotationExtraction;
using Xunit;

namespace AnnotationExtraction.Tests
{
    /// <summary>
    /// The COM calls that parse one part of an annotation.
    /// </summary>
    public class PartialParseTests
    {
        private readonly IXProcessAnnotation processor = new IXProcessAnnotation();

        public PartialParseTests()
        {
            // xUnit builds a new instance for each test, so this call sets the shared separator to
            // a dot before every test, in case another test left a comma.
            processor.StripNonNumericPart("", ".");
        }

        [Fact]
        public void ToleranceOCRUsesTheSeededNominal()
        {
            // 10.5 + 0.1 = 10.6 and 10.5 - 0.2 = 10.3.
            IIXAnnotationAttribute attribute = processor.processToleranceOCR("+0.1/-0.2", "", "10.5");

            Assert.Equal("+0.1", attribute.PlusTol);
            Assert.Equal("-0.2", attribute.MinusTol);
            Assert.Equal("10.6", attribute.UpperLimit);
            Assert.Equal("10.3", attribute.LowerLimit);
        }

        [Fact]
        public void NominalOCRUsesTheSeededTolerances()
        {
            // The Ø sign is dropped, leaving 10.5 as the nominal.
            IIXAnnotationAttribute attribute = processor.processNominalOCR("Ø10.5", "+0.1", "-0.2", "");

            Assert.Equal("10.5", attribute.Nominal);
            Assert.Equal("10.6", attribute.UpperLimit);
            Assert.Equal("10.3", attribute.LowerLimit);
        }

        [Fact]
        public void SymbolOCRReadsNominalAndTolerances()
        {
            // ± gives both sides 0.4: 3.2 + 0.4 = 3.6 and 3.2 - 0.4 = 2.8, and the leading Ra is
            // not part of the nominal.
            IIXAnnotationAttribute attribute = processor.processSymbolOCR("Ra 3.2 ±0.4", "");

            Assert.Equal("3.2", attribute.Nominal);
            Assert.Equal("+0.4", attribute.PlusTol);
            Assert.Equal("-0.4", attribute.MinusTol);
            Assert.Equal("3.6", attribute.UpperLimit);
            Assert.Equal("2.8", attribute.LowerLimit);
        }

        [Fact]
        public void PlusAndMinusTolReturnTheirOwnSide()
        {
            // Each call returns only its own side of the +0.1/-0.2 pair.
            Assert.Equal("+0.1", processor.processPlusTol("10.5 +0.1/-0.2", false, true));
            Assert.Equal("-0.2", processor.processMinusTol("10.5 +0.1/-0.2", false, true));
        }
    }
}
