/*
 * String extensions that space out UI text. Letters inside each word are joined with a narrow
 * Unicode space, and words are rejoined with ordinary spaces plus an optional half or quarter
 * space for fractional widths. Standardize and ModalText chain these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AI.Logic.Core.Resources
{
    public static class Format
    {
        public const char HalfSpace = '\u2008';
        public const char QuarterSpace = '\u2005';

        /// <summary>
        /// Inserts pad between characters only, so "Go" becomes G, pad, o; an empty string stays
        /// empty.
        /// </summary>
        public static string AddPadCharacters(this string input, char pad)
        {
            return string.Join(pad.ToString(), input.ToCharArray());
        }

        public static string PadWords(this string input, char pad)
        {
            var words = input.Split(' ').ToList().PadWords(pad);
            return string.Join(" ", words);
        }

        public static IEnumerable<string> PadWords(this IEnumerable<string> input, char pad)
        {
            List<string> newInput = new List<string>();
            foreach (string x in input)
            {
                newInput.Add(x.AddPadCharacters(pad));
            }
            return newInput;
        }

        public static string SpacesBetweenWords(this string input, double spaces)
        {
            // Splitting on single spaces turns repeated spaces into empty words, and each empty
            // word still gets its own separator.
            var words = input.Split(' ').Select(x => x.Trim());
            return string.Join(MultiSpace(spaces), words);
        }

        public static string SpacesBetweenWords(this string input, int spaces)
        {
            var words = input.Split(' ').Select(x => x.Trim());
            return string.Join(MultiSpace(spaces), words);
        }

        public static string MultiSpace(int x)
        {
            return "".PadLeft(x);
        }

        /// <summary>
        /// The integer part gives ordinary spaces, a fraction of 0.5 or more adds a half space, and
        /// a remainder of 0.25 or more within the half adds a quarter space. For example, 3.5 gives
        /// three spaces and a half space, and 2.75 gives two spaces, a half and a quarter.
        /// </summary>
        public static string MultiSpace(double x)
        {
            return MultiSpace((int)x)
                + ((x % 1) >= 0.5 ? HalfSpace.ToString() : "")
                + ((x % 0.5) >= 0.25 ? QuarterSpace.ToString() : "");
        }

        public static string Caps(this string x)
        {
            return x.ToUpper();
        }

        public static string Standardize(this string x)
        {
            return x.Caps().PadWords(HalfSpace).SpacesBetweenWords(3);
        }

        public static string ModalText(this string x)
        {
            return x.PadWords(QuarterSpace).SpacesBetweenWords(3.5);
        }
    }
}
