/*
 * Checks how IXProcessAnnotation handles notes and the OCR dictionary. processNoteOCR turns a
 * caret into a degree sign. parseOCRresult with type "Note" keeps the text as both nominal and OCR
 * text. A temporary dictionary file of FIND=REPLACE lines corrects text for both note and
 * tolerance parsing.
 */
using System.IO;
using AnnotationExtraction;
using Xunit;

namespace AnnotationExtraction.Tests
{
    /// <summary>
    /// Notes and the OCR dictionary that every process call applies first.
    /// </summary>
    public class NoteTests
    {
        private readonly IXProcessAnnotation processor = new IXProcessAnnotation();

        [Fact]
        public void NoteOCRTurnsStandInsIntoSymbols()
        {
            Assert.Equal("BREAK ALL EDGES 0.5 X 45°", processor.processNoteOCR("", "BREAK ALL EDGES 0.5 X 45^"));
        }

        [Fact]
        public void NoteTypeKeepsTheTextAsNominal()
        {
            IIXAnnotationAttribute attribute = processor.parseOCRresult("SEE NOTE 3", "2", "2", "Note", ".");

            Assert.Equal("SEE NOTE 3", attribute.Nominal);
            Assert.Equal("SEE NOTE 3", attribute.OCRText);
        }

        [Fact]
        public void DictionaryCorrectsTheTextInOrderAndSkipsBlankLines()
        {
            // GetTempFileName creates an empty file with a unique name, which the test then fills
            // with dictionary entries.
            string path = Path.GetTempFileName();
            try
            {
                // The blank line between entries checks that empty lines are skipped.
                File.WriteAllText(path, "EDGFS=EDGES\n\nO=0\n");

                Assert.Equal("BREAK ALL EDGES", processor.processNoteOCR(path, "BREAK ALL EDGFS"));

                // The same dictionary turns +O.1/-O.2 into +0.1/-0.2, so nominal 10 gives 10 + 0.1
                // = 10.1 and 10 - 0.2 = 9.8.
                IIXAnnotationAttribute attribute = processor.processToleranceOCR("+O.1/-O.2", path, "10");
                Assert.Equal("+0.1", attribute.PlusTol);
                Assert.Equal("-0.2", attribute.MinusTol);
                Assert.Equal("10.1", attribute.UpperLimit);
                Assert.Equal("9.8", attribute.LowerLimit);
            }
            finally
            {
                // Deleting in finally removes the file even when an assertion fails.
                File.Delete(path);
            }
        }
    }
}
