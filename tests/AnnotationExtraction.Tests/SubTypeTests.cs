/*
 * Checks that SubType equality and hashing ignore the case of the name, and that a default SubType
 * gives an empty units text.
 */
using System.Collections.Generic;
using DrariVia.API;
using DrariVia.IXModelPDF.Lists;
using Xunit;

namespace AnnotationExtraction.Tests
{
    /// <summary>
    /// The subtype list entries: their equality and their units text.
    /// </summary>
    public class SubTypeTests
    {
        [Fact]
        public void NamesDifferingInCaseFindEachOtherInAHashSet()
        {
            HashSet<SubType> subTypes = new HashSet<SubType> { new SubType("Linear", AttributeType.Dimension, new[] { "mm" }, "mm") };

            // The lookup succeeds though units are null here, so equality and hash don't rest on
            // units for these entries.
            Assert.Contains(new SubType("LINEAR", AttributeType.Dimension, null, null), subTypes);
        }

        [Fact]
        public void NullUnitsGiveAnEmptyUnitsText()
        {
            Assert.Equal("", new SubType().UnitsAsString);
        }
    }
}
