/*
 * Pulls nominal and tolerance values out of OCR text of dimension callouts.
 * ReplaceDigitsAndWastePeriods is the shared cleaning step: it removes spaces and turns look-alike
 * letters into digits. GetNominalValue splits the text into numeric-looking runs, treats signed
 * runs as tolerances and picks a nominal from the rest, rewriting its ref argument along the way.
 * GetPlusTolValue and GetMinusTolValue call FindTolerance with the sign pair swapped, then take
 * the largest or the smallest candidate. The only shared state is the two patterns that
 * GetNominalValue builds on its first call and then reuses.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System;
using DrariVia.Math;
using DrariVia.GDT;

namespace BelnoVio.Model
{
    /// <summary>
    /// This class has methods to parse Nominal and Tolerance Values using Regular Expression.
    /// </summary>
    internal class RegExParser
    {
        private static string generalPattern = null;
        private static string signPattern = null;
        /// <summary>
        /// Matches a number in round or curly brackets, any text with a digit before "ref", or
        /// "ref" on its own, in any letter case. Because the last alternative needs no digit, any
        /// text containing "ref", such as "REFERENCE", matches.
        /// </summary>
        private static string refDimensionPattern = @"(([{(][\s]?(.)?[\s]?\d+(.\d*)?[\s]?(.)?[\s]?[)}])|.*\d+.*[Rr][Ee][Ff][ ]*|[Rr][Ee][Ff])";
        private static string digit1ReplacePattern = @"l|L";
        private static string letterIReplacePattern = @"([^mM]|^){0,1}(I|i)([^nN]|$)";
        private static string digit8ReplacePattern = @"B";
        private static string curlyBracesReplacePattern = @"\{\}";
        private static string addSpacePattern = @"[0-9\.]+[^ 0-9\.$/]";
        private static string numberWithExtraSpacesReplacePattern = @"\d{0,4}[ ]{0,1}\.[ ]{0,1}\d{1,4}";
        private static string extraSpacesRemovePattern = @"[ ]{0,1}\.[ ]{0,1}";

        internal static string ReplaceDigitsAndWastePeriods(string text)
        {
            // Only spaces are removed here; line breaks stay, and later steps depend on them.
            string result = Regex.Replace(text, @"[ ]+", "");
            result = Regex.Replace(result, curlyBracesReplacePattern, "0");
            result = Regex.Replace(result, digit1ReplacePattern, "1");

            // The matches are found before the loop starts editing. Each edit swaps single
            // characters for "1", so the length stays the same and the later match indexes remain
            // valid. The class [i|I] also covers a bar, so a bar caught as the neighbouring
            // character becomes 1 as well.
            foreach (Match m in Regex.Matches(result, letterIReplacePattern))
            {
                string resultStr = Regex.Replace(m.Value, @"[i|I]", "1");

                result = result.Remove(m.Index, m.Length);
                result = result.Insert(m.Index, resultStr);
            }

            result = Regex.Replace(result, digit8ReplacePattern, "8");
            result = Regex.Replace(result, @"[\.]+", ".");
            // "M1N" appears when the l in "MlN" was turned into 1 above; this puts the word back.
            // Example: "l2.B5 MlN" goes to "l2.B5MlN", then "12.B5M1N", then "12.85M1N", and ends
            // as "12.85MIN".
            result = result.Replace("M1N", "MIN");
            return result;
        }

        internal static string GetNominalValue(ref string text)
        {
            if (generalPattern == null)
            {
                // The doubled braces are format escapes that become {0,1} and {0,6} quantifiers,
                // and {0} becomes ±. A run is: an optional sign; up to six digits, spaces or
                // look-alikes; an optional . or , with optional spaces; up to six more; an
                // optional slash; and an optional MIN or MAX. Every part is optional, so the
                // pattern also yields empty matches.
                generalPattern = string.Format(@"(\+|\-|{0}){{0,1}}( |[0-9]|l|I|O|D|B|Q|\u007C|{{}}){{0,6}}[ ]{{0,1}}[\.,]{{0,1}}[ ]{{0,1}}( |[0-9]|l|I|O|D|B|Q|\u007C|{{}}){{0,6}}[/]{{0,1}}[ ]{{0,1}}([Mm][Ii1][Nn]|[Mm][Aa][Xx]){{0,1}}"
                                , "±");
                // Every slash in the pattern is replaced with the first character that
                // CharacterTranslationUtils returns for "/".
                generalPattern = generalPattern.Replace('/', CharacterTranslationUtils.GetSpecialCharacterValue("/")[0]);
            }

            if (signPattern == null)
            {
                // A run counts as a tolerance if it holds a sign followed by digits, with an
                // optional separator, as in "+0.1" or "±.005".
                signPattern = @" *[+±-][0-9]*(\.|\,)?[0-9]+";
            }

            MatchCollection matches = Regex.Matches(text, generalPattern, RegexOptions.Multiline);
            int signCount = 0;

            if (matches.Count == 0)
            {
                return "";
            }

            string result = "";
            List<string> values = new List<string>();
            bool toleranceFollowsValue = false;

            // Empty and blank matches are skipped. Signed runs only raise signCount, and the rest
            // become value candidates. toleranceFollowsValue is reset on each signed run, so in
            // the end it tells whether the last signed run came after at least one value.
            foreach (Match m in matches)
            {
                if (!string.IsNullOrEmpty(m.Value))
                {
                    if (Regex.Match(m.Value, signPattern).Length != 0)
                    {
                        signCount++;

                        if (values.Count == 0)
                        {
                            toleranceFollowsValue = false;
                        }
                        else
                        {
                            toleranceFollowsValue = true;
                        }
                    }
                    else
                    {
                        if (m.Value.Trim().Length != 0)
                        {
                            values.Add(m.Value);
                        }
                    }
                }
            }

            if (values.Count == 0)
            {
                return result = "";
            }

            for (int i = 0; i < values.Count; i++)
            {
               string cleanedValue = RegExParser.ReplaceDigitsAndWastePeriods(values[i]);
               // removing extra spaces around decimal point that are sometimes 
               // seen in OCR output
               System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(cleanedValue, RegExParser.numberWithExtraSpacesReplacePattern);
               if (match != null && !string.IsNullOrEmpty(match.Value))
               {
                   string resultStr = Regex.Replace(match.Value, extraSpacesRemovePattern, ".");
                   cleanedValue = cleanedValue.Remove(match.Index, match.Length);
                   cleanedValue = cleanedValue.Insert(match.Index, resultStr);
               }
               else if (cleanedValue == ".")
               {
                   cleanedValue = "";
               }

               // The caller's text gets each cleaned value in place of its raw run, even before a
               // result is chosen.
               text = text.Replace(values[i], cleanedValue);
               values[i] = cleanedValue;
            }

            // This condition means: one value, or two values where the second cleaned down to
            // empty. Example: "25.4 +0.1" gives the value "25.4 " and the signed run "+0.1", so
            // the result is "25.4" and the caller's text becomes "25.4+0.1".
            if (values.Count == 1 || values.Count == 2 && string.IsNullOrEmpty(values[1]))
            {
                result = values[0];
                Match m = Regex.Match(result, addSpacePattern);

                if (m.Value.Length != 0)
                {
                    result = result.Insert(m.Index + m.Length - 1, "");
                }
            }
            else if (values.Count == 2)
            {
                // Two unsigned values: a second value containing M (MIN or MAX) is added after a
                // space and also written to text. A second value of "0" is dropped. Otherwise the
                // result is "first / second", with any trailing slash trimmed from the first, and
                // the caller's text is cleared.
                if (signCount == 0)
                {
                    if (values[1].Contains("M"))
                    {
                        result = values[0] + " " + values[1];
                        text = result;
                    }
                    else if (values[1].Equals("0"))
                    {
                        result = values[0];
                    }
                    else
                    {

                        result = values[0].TrimEnd('/') + " / " + values[1];
                        text = "";
                    }
                }
                else
                {
                    // If the last signed run came after a value, the first value is the nominal;
                    // otherwise the second is.
                    result = toleranceFollowsValue ? values[0] : values[1];
                }
            }
            else if (values.Count == 3)
            {
                // Three unsigned values give "first / third" only if one of them is "-" or empty;
                // otherwise the result stays empty. With signed runs present, or with four or more
                // values, the first value is returned.
                if (signCount == 0)
                {
                    for (int i = 0; i < values.Count; i++)
                    {
                        if (values[i].Equals("-") || string.IsNullOrEmpty(values[i]))
                        {
                            result = values[0].TrimEnd('/') + " / " + values[2];
                        }
                    }
                }
                else
                {
                    result = values[0];
                }
            }
            else
            {
                result = values[0];
            }

            return result;
        }

        /// <summary>
        /// Collects candidates for the sign in oneSignPatternChar, with multiSignPatternChar as the
        /// opposite sign. It tries fallbacks in order: runs that start with the sign or ±; then two
        /// or more opposite-sign runs; then an unsigned line; then a spaced zero; and last a raw
        /// search split on carriage returns. Any result without a leading sign gets one.
        /// isDefaultToleranced is set only to true, and only when nothing is found.
        /// </summary>
        private static List<string> FindTolerance(string text, char oneSignPatternChar, char multiSignPatternChar, ref bool isDefaultToleranced, bool nominalValueExists)
        {
            bool multiSignPatternPresent = false;
            bool isSignLess = false;
            List<string> resultList = new List<string>();
            text = ReplaceDigitsAndWastePeriods(text);
            // The character class also admits a bar. A run cannot cross a line break, so
            // "+0.1\n-0.05" gives "+0.1" for the plus search and "-0.05" for the minus search.
            string oneSignPattern = string.Format(@"[{0}|{1}][ \.0-9-]+", oneSignPatternChar, "±");
            MatchCollection matches = Regex.Matches(text, oneSignPattern);
            int multiSignTolIndex; // record index of first occurrence of a +-, if any occurring . .

            if (matches.Count != 0)
            {
                foreach (Match m in matches)
                {
                    if (!string.IsNullOrEmpty(m.Value))
                    {
                        resultList.Add(m.Value);
                    }
                }
            }

            multiSignTolIndex = -1; // initialize as not found
            if (resultList.Count == 0)
            {
                // since bilateral tolerance is of the form +a-b where aone sign follows another,
                // we try to look for these to further narrow down our original search.
                string multiSignPattern = string.Format(@"[{0}][ \.0-9-]+", multiSignPatternChar);
                MatchCollection multiTolMatches = Regex.Matches(text, multiSignPattern);

                if (multiTolMatches.Count >= 1)
                {
                    // This index is used below only when there is exactly one opposite-sign run,
                    // because two or more runs fill resultList and skip the unsigned-line step.
                    multiSignTolIndex = multiTolMatches[0].Index;
                }

                if (multiTolMatches.Count >= 2)
                {
                    foreach (Match m in multiTolMatches)
                    {
                        resultList.Add(m.Value);
                    }


                    if (multiTolMatches.Count >= 2)
                    {
                        multiSignPatternPresent = true;
                    }
                }
            }

            if (resultList.Count == 0)
            {
                // Finds lines that do not start with + or -. In multiline mode .* stops before \n
                // but keeps a trailing \r, which the Trim below removes. A nominal on its own line
                // also counts, so one more line is required when nominalValueExists is true.
                MatchCollection multiLineMatches = Regex.Matches(text, "^[^+-].*$", RegexOptions.Multiline);
                int minExpectedTols = 1;
                if (nominalValueExists)
                {
                    minExpectedTols++;
                }
                if (multiLineMatches.Count >= minExpectedTols)
                {
                    // filter out the case in which the tolerance is symmetric
                    // and the nominal was not OCR'd
                    // e.g. nominal was 3.0, but it wasn't detected on the drawing
                    // and the tol zone came out '+/-0.001'
                    if (multiSignTolIndex == -1 && multiLineMatches.Count == 2 && multiLineMatches[1].Value.Equals("0"))
                    {
                        return resultList;
                    }

                    // With no single opposite-sign run, or with only one unsigned line, the first
                    // line is taken. Otherwise the first line wins if it starts before the
                    // opposite-sign run, and the second line wins if not. Example: the plus search
                    // on "-0.1\n0.2" finds one opposite run and one unsigned line, picks "0.2",
                    // and ends with "+0.2".
                    if (multiSignTolIndex == -1 || multiLineMatches.Count == 1)
                    {
                        resultList.Add(multiLineMatches[0].Value);
                    }
                    else if (multiSignTolIndex > multiLineMatches[0].Index)
                    {
                        resultList.Add(multiLineMatches[0].Value);
                    }
                    else
                    {
                        resultList.Add(multiLineMatches[1].Value);
                    }
                    isSignLess = true;
                }
            }

            if (resultList.Count != 0)
            {
                for (int i = 0; i < resultList.Count; i++)
                {
                    // && binds tighter than ||, so the leading character is cut when there is
                    // exactly one candidate or when the candidates came from opposite-sign runs;
                    // unsigned lines lose nothing. A single "±0.1" therefore becomes "0.1" here
                    // and gets its sign at the end: "+0.1" for plus, "-0.1" for minus. After that,
                    // only the leading run of signs, digits, spaces and dots is kept.
                    if (!(isSignLess) && (multiSignPatternPresent) || resultList.Count == 1)
                    {
                        resultList[i] = resultList[i].Trim().Substring((isSignLess) ? 0 : 1).TrimStart();
                    }

                    resultList[i] = resultList[i].Trim();

                    if (multiSignPatternPresent)
                    {
                        resultList[i] = resultList[i].Insert(0, new string(multiSignPatternChar, 1));
                    }

                    resultList[i] = Regex.Match(resultList[i], @"[+0-9 \.-]*").Value;
                }
            }
            else
            {
                // Adds "0" when " 0" is followed by one more character that is not the current
                // culture's decimal point. The sign is added at the end, giving "+0" or "-0".
                int spaceZeroIndex = text.IndexOf(" 0");
                char decimalPoint = (System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0] == '.') ? '.' : ',';

                if (spaceZeroIndex != -1 && spaceZeroIndex < text.Length - 2 &&
                    text[spaceZeroIndex + 2] != decimalPoint)
                {
                    resultList.Add("0"); // +0
                }
            }

            bool plusTolPresent = false;
            bool minusTolPresent = false;

            if (resultList.Count == 0)
            {
                string[] splitArray = null;
                // \s lets one run cross line breaks, so a match can hold a stacked pair. The split
                // and sign flags below come from the last match, and each chosen text is written
                // to the first entry.
                string multiSignPattern = @"[+|-][\s*\.0-9-+]+";
                MatchCollection multiTolMatches = Regex.Matches(text, multiSignPattern);

                if (multiTolMatches.Count != 0)
                {
                    foreach (Match m in multiTolMatches)
                    {
                        if (!string.IsNullOrEmpty(m.Value))
                        {
                            resultList.Add(m.Value);
                        }
                    }
                }

                for (int i = 0; i < resultList.Count; i++)
                {
                    splitArray = resultList[i].Split('\r');
                    plusTolPresent = resultList[i].Contains("+");
                    minusTolPresent = resultList[i].Contains("-");
                }

                if (splitArray != null)
                {
                    // Four parts with a sign: the plus search takes parts 0 and 2 joined, and the
                    // minus search takes parts 1 and 3. The two four-part checks further down do
                    // the same pairing for the plus-only and minus-only cases.
                    if (splitArray.Length == 4)
                    {

                        if (plusTolPresent)
                        {
                            if (minusTolPresent)
                            {
                                splitArray[0] = splitArray[0] + splitArray[2];
                                splitArray[1] = splitArray[1] + splitArray[3];

                                if (oneSignPatternChar.Equals('+'))
                                {
                                    resultList[0] = splitArray[0];
                                }
                                else
                                {
                                    resultList[0] = splitArray[1];
                                }
                            }
                        }
                    }
                }

                if (splitArray != null)
                {
                    // These two checks blank a single-part match unless it contains both + and -.
                    // The empty entry is then skipped by the length check at the end.
                    if (splitArray.Length == 1 && plusTolPresent == false)
                    {
                        resultList[0] = "";
                    }
                }

                if (splitArray != null)
                {
                    if (splitArray.Length == 1 && minusTolPresent == false)
                    {
                        resultList[0] = "";
                    }

                }


                if (splitArray != null)
                {
                    if (splitArray.Length == 4)
                    {
                        if (plusTolPresent && minusTolPresent == false)
                        {
                            splitArray[0] = splitArray[0] + splitArray[2];
                            splitArray[1] = splitArray[1] + splitArray[3];
                            if (oneSignPatternChar.Equals('+'))
                            {
                                resultList[0] = splitArray[0];
                            }
                            else
                            {
                                resultList[0] = splitArray[1];
                            }

                        }
                    }
                }

                if (splitArray != null)
                {                                        
                    if (splitArray.Length == 4 && plusTolPresent == false)
                    {
                        if (minusTolPresent)
                        {
                            splitArray[0] = splitArray[0] + splitArray[2];
                            splitArray[1] = splitArray[1] + splitArray[3];
                            if (oneSignPatternChar.Equals('+'))
                            {
                                resultList[0] = splitArray[0];
                            }
                            else
                            {
                                resultList[0] = splitArray[1];
                            }

                        }
                    }
                }

                if (splitArray != null)
                {
                    // Three parts with no minus: the plus search takes parts 0 and 1 joined, and
                    // the minus search takes part 2.
                    if (splitArray.Length == 3 && minusTolPresent == false)
                    {
                        if (oneSignPatternChar.Equals('+'))
                        {
                            resultList[0] = splitArray[0] + splitArray[1];
                        }
                        else
                        {
                            resultList[0] = splitArray[2];
                        }

                    }
                    
                }

                
                bool hasNumbersPostCondition = false;
                bool hasNegativeToleranceFound = false;
                if (splitArray != null)
                {
                    if (splitArray.Length < 4)
                    {
                        if (plusTolPresent)
                        {
                            if (minusTolPresent)
                            {
                                // Only the first part is ever examined, because every path through
                                // the loop body ends in break. If that part is exactly "-", the
                                // plus search takes the last part and the minus search takes parts
                                // 0 and 1. If it contains digits, the plus search takes part 0 and
                                // the minus search takes the rest.
                                for (int i = 0; i < splitArray.Length; i++)
                                {
                                    if (splitArray[i].Equals("-"))
                                    {
                                        hasNegativeToleranceFound = true;
                                        break;
                                    }
                                    string oneSignPatternPostCondition = @"[0-9]*(\.|\,)?[0-9]+";
                                    MatchCollection matchesPostCondition = Regex.Matches(splitArray[i], oneSignPatternPostCondition);
                                    if (matchesPostCondition.Count == 0)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        foreach (Match m in matchesPostCondition)
                                        {
                                            if (!string.IsNullOrEmpty(m.Value))
                                            {
                                                hasNumbersPostCondition = true;
                                            }
                                        }
                                        break;
                                    }
                                }

                                if (hasNumbersPostCondition)
                                {
                                    if (oneSignPatternChar.Equals('+'))
                                    {
                                        resultList[0] = splitArray[0];
                                    }
                                    else
                                    {
                                        // The parts after the first, of which there may be only one.
                                        resultList[0] = string.Join("", splitArray, 1, splitArray.Length - 1);
                                    }
                                }
                                if(hasNegativeToleranceFound)
                                {
                                    if (oneSignPatternChar.Equals('+'))
                                    {
                                        resultList[0] = splitArray[splitArray.Length - 1];
                                    }
                                    else
                                    {
                                        resultList[0] = splitArray[0] + splitArray[1] ;
                                    }
                                }
                            }
                            
                        }
                    }
                }




            }

            // set the flag according to the value found in the text found 
            if (resultList.Count == 0)
            {
                isDefaultToleranced = true;
            }
            else
            {
                for (int i = 0; i < resultList.Count; i++)
                {
                    if (resultList[i].Length != 0)
                    {
                        StringBuilder tempStr = new StringBuilder(resultList[i]);

                        if ((multiSignPatternPresent) && resultList.Count >= 1)
                        {
                            // For opposite-sign candidates, any minus after the first character
                            // becomes a dot, so "-0-5" becomes "-0.5".
                            tempStr.Replace("-", ".", 1, resultList[i].Length - 1);
                        }

                        resultList[i] = tempStr.ToString();

                        // A candidate that starts with the opposite sign keeps it; any other
                        // unsigned candidate gets the searched sign in front.
                        if ((resultList[i][0] != oneSignPatternChar) && (resultList[i][0] != multiSignPatternChar))
                        {
                            resultList[i] = oneSignPatternChar.ToString() + resultList[i];
                        }
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// Compares by parsed value; a string whose Parse call throws is treated as 0.
        /// </summary>
        private static int CompareNumericStrings(string x, string y)
        {
            double xValue = 0;
            double yValue = 0;

            try
            {
                xValue = NumberProcessing.Parse(x);
            }
            catch (Exception)
            {
            }

            try
            {
                yValue = NumberProcessing.Parse(y);
            }
            catch (Exception)
            {
            }

            if (xValue == yValue)
            {
                return 0;
            }

            if (xValue < yValue)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        internal static string GetPlusTolValue(string text, ref bool isDefaultToleranced, bool nominalValueExists)
        {
            List<string> resultList = FindTolerance(text, '+', '-', ref isDefaultToleranced, nominalValueExists);

            if (resultList.Count == 0)
            {
                return "";
            }
            else if (resultList.Count == 1)
            {
                return resultList[0];
            }
            else
            {
                // The sort is ascending by parsed value, so the last entry, the largest, is the
                // plus tolerance.
                resultList.Sort(CompareNumericStrings);
                return resultList[resultList.Count - 1];
            }
        }

        internal static string GetMinusTolValue(string text, ref bool isDefaultToleranced, bool nominalValueExists)
        {
            List<string> resultList = FindTolerance(text, '-', '+', ref isDefaultToleranced, nominalValueExists);

            if (resultList.Count == 0)
            {
                return "";
            }
            else if (resultList.Count == 1)
            {
                return resultList[0];
            }
            else
            {
                resultList.Sort(CompareNumericStrings);
                // After the same ascending sort, the first entry, the smallest, is the minus
                // tolerance.
                return resultList[0];
            }
        }

        internal static bool isReferenceDimension(string text)
        {
            MatchCollection m =   Regex.Matches(text, refDimensionPattern);
        
            return m.Count != 0;
        }
    }
}
