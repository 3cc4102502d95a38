/*
 * Checks the spacing helpers in Format: Standardize uppercases text with Half between letters and
 * three spaces between words, and ModalText keeps case with Quarter between letters.
 */
using AI.Logic.Core.Resources;
using Xunit;

namespace AI.Logic.Core.Tests
{
    public class FormatTests
    {
        private const string Half = "\u2008";
        private const string Quarter = "\u2005";

        [Fact]
        public void StandardizeCapitalizesAndSpacesLettersAndWords()
        {
            Assert.Equal("R" + Half + "U" + Half + "N   S" + Half + "E" + Half + "T   U" + Half + "P", "Run Set up".Standardize());
        }

        [Fact]
        public void ModalTextKeepsCaseWithQuarterSpacesAndThreeAndAHalfBetweenWords()
        {
            Assert.Equal("P" + Quarter + "l" + "   " + Half + "g" + Quarter + "o", "Pl go".ModalText());
        }

        [Fact]
        public void MultiSpaceAddsNarrowSpacesForTheFraction()
        {
            // 2.75 splits into two full spaces, then Half for 0.5 and Quarter for 0.25.
            Assert.Equal("  " + Half + Quarter, Format.MultiSpace(2.75));
        }
    }
}
