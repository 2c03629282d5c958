/*
 * Translates text between plain characters and the private-use code points of a GD&T symbol font,
 * and extracts the numeric part of dimension values. GetSpecialCharacterValue swaps single special
 * characters unless the shared IXCharacterTranslation.UseGDTFont flag is set. The same flag
 * decides whether commas survive in stripNonNumericPart. Incoming font text is reduced by
 * subtracting U+E000 from the low private-use block. ConvertToFramed and ConvertToUnframed move
 * symbols between their plain and framed code points, and ConvertGDTChar2Arial is the
 * single-character table that the older conversion paths share.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DrariVia.Math;

namespace DrariVia.GDT
{
    public class IXCharacterTranslation
    {
        /// <summary>
        /// This is a process-wide static flag with no locking. When it is true,
        /// GetSpecialCharacterValue returns its input unchanged, and stripNonNumericPart drops
        /// commas unless allowComma is passed.
        /// </summary>
        public static bool UseGDTFont = false;
    }
    // wraps details on character translation for IX-A into this class
    internal class CharacterTranslationUtils
    {
        // translates special gd&t characters (using the font XX)
        // into their actual ID3 representation.
        internal static string GetSpecialCharacterValue(string originalCharacterValue)
        {
            // The switch compares the whole string, so only an input that is exactly one of the
            // listed characters is replaced. Longer strings, null and unlisted characters come
            // back as given, and so does every input while the flag is set.
            string result = originalCharacterValue;

            if (!IXCharacterTranslation.UseGDTFont)
            {

                switch (originalCharacterValue)
                {
                    case "\uE000": // a diagonal line  
                        result = "/";
                        break;

                    case "\uE001": // apostrophe
                        result = "'";
                        break;

                    case "\uE002": // inch symbol
                        result = "\"";
                        break;

                    case "`": // thismeans plus or minus here
                        result = "±";
                        break;

                    case "_": // A diameter symbol right now, formerly the 'w' in IX-A
                        result = "Ø";
                        break;

                    case "^":
                        result = "°";   // A degree symbol right now
                        break;

                }
            }

            return result;
        }

        internal static String ConvertCharactersFromGDTFont(String value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                StringBuilder b = new StringBuilder();
                for (int i = 0; (i < value.Length); i++)
                {
                    // Code points U+E000 to U+E0FF are shifted down by U+E000 into U+0000 to
                    // U+00FF, so U+E041 becomes 'A'. The rest of U+E100 to U+EFFF is dropped, and
                    // every other character, including U+F000 and above, is kept.
                    if ((value[i] >= '\uE000') && (value[i] < '\uE100'))
                    {
                        b.Append((char)(value[i] - '\uE000'));
                    }
                    else if (((value[i] >= '\uE100') && (value[i] < '\uF000')))
                    {
                        // skip other stuff in re-use zone
                    }
                    else
                    {
                        b.Append(value[i]);
                    }
                }
                return b.ToString();
            }
            return value;
        }

        /// <summary>
        /// Every alternative matches exactly one UTF-16 code unit, so each match has length one and
        /// its Index points at the single character to replace. Many matched characters, such as
        /// most lowercase letters, have no entry in ConvertGDTChar2Arial and are only affected by
        /// the later uppercase step.
        /// </summary>
        internal static Regex RegexIxGdt2ArialEscapes = new Regex(@"[\u0021-\u0029]|[\u003A-\u0040]|[a-z]|\u005E|\u005F|\u0077|\u002C|\u002F|\u007B|\u007D|\u007E|\u00AE|\u00DF|\u2013|\u2014|[\u2018-\u201D]|\u2202|\u2048|[\uE000-\uE011]|[\uE01A-\uE01C]|\uE01F",
        RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant | RegexOptions.Compiled);
        private static string ConvertCharactersFromGDTFontOld(String value)
        {
            // The builder starts as a copy of the input so that replacements can be made in place.
            // Each replacement swaps one character for one, so match indexes stay valid.
            StringBuilder result = new StringBuilder(value);
            if (!String.IsNullOrEmpty(value))
            {
                MatchCollection collection = RegexIxGdt2ArialEscapes.Matches(value);
                if (collection.Count > 0)
                {
                    for (int i = 0; i <= (collection.Count - 1); i++)
                    {
                        Match match = collection[i];
                        if (match.Length > 0)
                        {
                            string arialConvert;
                            if (!String.IsNullOrEmpty(arialConvert = ConvertGDTChar2Arial(match.Value)))
                            {
                                result[match.Index] = arialConvert[0];
                            }
                        }
                    }
                }
                // Uppercasing runs after the swaps. For example, "_10" becomes "Ø10", and "{a}"
                // becomes "(a)" and then "(A)".
                return result.ToString().ToUpper();
            }
            return value;

        }


        /// <summary>
        /// Returns the replacement for the first character of the argument, or an empty string when
        /// there is none, which callers treat as keeping the character. An empty argument would
        /// throw on the index. Several cases undo ConvertCharactersToGDTFontOld: '/' gives back the
        /// degree sign that method stores as '/', ',' gives ±, '{' and '}' give parentheses, and
        /// U+E000 to U+E011 give back the punctuation stored there.
        /// </summary>
        private static string ConvertGDTChar2Arial(String strP22Chr)
        {
            String result = "";
            // let's translate broken characters first.
            switch (strP22Chr[0])
            {
                case '_':
                case 'w':
                    result = "\u00d8";
                    break;
                case ',':
                    result = "\u00B1";
                    break;
                case '/':
                    result = "\u00B0";
                    break;
                case '{':
                case '–':
                    result = "(";
                    break;
                case '}':
                case '—':
                    result = ")";
                    break;
                case '\ue000':
                    result = "/";
                    break;
                case '\ue001':  // apostrophe
                    result = "'";
                    break;
                case '\ue002':
                    result = "\"";
                    break;
                case '\ue003':
                    result = "!";
                    break;
                case '\ue004':
                    result = "$";
                    break;
                case '\ue005':
                    result = ",";
                    break;
                case '\ue006':
                    result = "<";
                    break;
                case '\ue007':
                    result = ">";
                    break;
                case '\ue008':
                    result = "#";
                    break;
                case '\ue009':
                    result = "&";
                    break;
                case '\ue00a':
                    result = "%";
                    break;
                case '\ue00b':
                    result = "@";
                    break;
                case '\ue00c':
                    result = "?";
                    break;
                case '\ue00d':
                    result = ":";
                    break;
                case '\ue00e':
                    result = ";";
                    break;
                case '\ue00f':
                    result = "*";
                    break;
                case '\ue010':
                    result = "=";
                    break;
                case '\ue011':
                    result = "\\";
                    break;


            }
            return result;
        }

        /// <summary>
        /// Returns the text unchanged, including null; the mapping in ConvertCharactersToGDTFontOld
        /// is not applied here.
        /// </summary>
        internal static string ConvertCharactersToGDTFont(string text)
        {
            return text;
        }

        private static string ConvertCharactersToGDTFontOld(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // The text is uppercased first, so the switch sees uppercased characters, and each
                // character is then replaced in place, which keeps the length. Brackets of both
                // kinds become braces, the degree sign becomes '/', and ASCII punctuation moves
                // into U+E000 to U+E011, the slots ConvertGDTChar2Arial reads back. For example,
                // "(10°)" becomes "{10/}".
                StringBuilder result = new StringBuilder(text.ToUpper());
                for (int i = 0; i < result.Length; i++)
                {
                    switch (result[i])
                    {
                        case '(':
                        case '[':
                            result[i] = '{';
                            break;
                        case ')':
                        case ']':
                            result[i] = '}';
                            break;
                        // Each index is visited once, so this '/' is not then turned into U+E000
                        // as a typed '/' would be.
                        case '°':
                            result[i] = '/';
                            break;
                        case '/':
                            result[i] = '\ue000';
                            break;
                        case '\'':
                        case '`':
                        case '´':
                            result[i] = '\ue001';
                            break;
                        case '"':
                            result[i] = '\ue002';
                            break;
                        case '!':
                            result[i] = '\ue003';
                            break;
                        case '$':
                            result[i] = '\ue004';
                            break;
                        case ',':
                            result[i] = '\ue005';
                            break;
                        case '<':
                            result[i] = '\ue006';
                            break;
                        case '>':
                            result[i] = '\ue007';
                            break;
                        case '#':
                            result[i] = '\ue008';
                            break;
                        case '&':
                            result[i] = '\ue009';
                            break;
                        case '%':
                            result[i] = '\ue00A';
                            break;
                        case '@':
                            result[i] = '\ue00B';
                            break;
                        case '?':
                            result[i] = '\ue00C';
                            break;
                        case ':':
                            result[i] = '\ue00D';
                            break;
                        case ';':
                            result[i] = '\ue00E';
                            break;
                        case '*':
                            result[i] = '\ue00F';
                            break;
                        case '=':
                            result[i] = '\ue010';
                            break;
                        case '\\':
                            result[i] = '\ue011';
                            break;
                        case '^':
                            result[i] = '\ue00C';
                            break;
                        case '_':
                            result[i] = '\ue00C';
                            break;
                        case '~':
                            result[i] = '\ue00C';
                            break;
                        case '\u00b5':
                            result[i] = 'U';
                            break;
                        case '±':
                            result[i] = ',';
                            break;
                        case '—':
                        case '―':
                            result[i] = '-';
                            break;
                        case '\r':
                            result[i] = '\r';
                            break;
                        case '\n':
                            result[i] = '\n';
                            break;
                    }
                }
                return result.ToString();
            }
            return text;
        }

        /// <summary>
        /// Behaves as the three-argument overload with allowComma false.
        /// </summary>
        internal static string stripNonNumericPart(string nominalVal, bool processAfterBackslash)
        {
            return stripNonNumericPart(nominalVal, processAfterBackslash, false);
        }

        /// <summary>
        /// Returns the leading number in a value: characters before the first digit or separator
        /// are skipped, whitespace is ignored, a '-' is kept only as the very first character, and
        /// the first other character after something was collected ends the scan. Any value
        /// containing '/' is returned whole, and null gives an empty string. With '.' as decimal
        /// separator and UseGDTFont false, "Ø12,5 mm" gives "12.5"; with UseGDTFont true, "1,5"
        /// gives "15".
        /// </summary>
        internal static string stripNonNumericPart(string nominalVal, bool processAfterBackslash, bool allowComma)
        {
            StringBuilder builder = new StringBuilder();
            char decimalPoint = '\0';
            char thousandsSeparator = '\0';
            // If reading a separator throws, the exception is swallowed and any separator not yet
            // read stays '\0' while the method carries on.
            try
            {
                decimalPoint = IXNumberProcessingUtil.NumberDecimalSeparator.ToCharArray()[0];
                thousandsSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator.ToCharArray()[0];
            }
            catch (Exception)
            {
            }
            if (nominalVal != null)
            {
                if (nominalVal.IndexOf("/") != -1)
                {
                    builder.Append(nominalVal);
                }
                else
                {
                    for (int j = 0; j < nominalVal.Length; j++)
                    {
                        char c = nominalVal[j];
                        if (c != ',' || !IXCharacterTranslation.UseGDTFont || allowComma)
                        {
                            switch (c)
                            {
                                // ',', '.' and U+E005, the slot ConvertCharactersToGDTFontOld uses
                                // for a comma, all become the decimal separator, so "1.5" and
                                // "1,5" give the same digits.
                                case ',': 
                                case '.': 
                                case '\ue005':
                                    {
                                        // normalize any separators
                                        c = IXNumberProcessingUtil.NumberDecimalSeparator[0];
                                        break;
                                    }
                                    
                            }
                            if (char.IsDigit(c) || c.Equals(thousandsSeparator) || c.Equals(decimalPoint))
                            {
                                builder.Append(c);
                            }
                            else if ((c == '-') && (j == 0))
                            {
                                builder.Append(c);
                            }
                            else if ((!char.IsWhiteSpace(c)) && (builder.Length > 0))
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return builder.ToString();
        }




        /// <summary>
        /// Converts each character with the per-character overload, so the result has the same
        /// length as the input.
        /// </summary>
        private static string ConvertFromOldGDTToNewGDT(String text, bool framed)
        {
            StringBuilder result = new StringBuilder();

            foreach (char c in text)
            {
                char newChar = ConvertFromOldGDTToNewGDT(c, framed);
                result.Append(newChar);
            }

            return result.ToString();
        }


        /// <summary>
        /// Maps a character from the older font layout to the newer one by applying
        /// ConvertGDTChar2Arial and then the overrides below. A character with no Arial mapping
        /// that is not a kept plain character (digits, uppercase letters, '+' to '.', space, line
        /// breaks, ']', Ø and ±) is moved up by U+E100, so lowercase 'x' becomes U+E178. When
        /// framed is true, the result then goes through ConvertToFramed, which turns U+E178 into
        /// U+E378.
        /// </summary>
        private static char ConvertFromOldGDTToNewGDT(char c, bool framed)
        {
            String arialConvert = ConvertGDTChar2Arial("" + c);

            // A match replaces c, so the overrides test the mapped character. U+E011 becomes '\\'
            // here and then '|', and the else-if chain stops there.
            if (!String.IsNullOrEmpty(arialConvert))
                c = arialConvert[0];

            // Not sure why these overrides are here.
            if (c == '\\')
                c = '|';
            else if (c == '(' && String.IsNullOrEmpty(arialConvert))
            {
                // A literal '(' has no Arial mapping and becomes 'n' plus U+E100, which is U+E16E.
                // A '{' maps to '(' first and so stays '('.
                c = (char)('n' + '\ue100');
            }
            else if (c == '|')
                c = (char)(c + '\ue000');
            else if (c == '\ue01a')
                c = '\ue209';
            else if (c == '\ue01b')
                c = '\ue20c';
            else if (c == '\ue01c')
                c = '\ue20d';
            else if (c == '\ue01f')
                c = '\ue205';
            else if (c == '\ue020')
                c = 'a';
            else if (c == '\ue021')
                c = 'd';
            else if (c == '\ue022')
                c = 'e';
            else if (c == '\ue023')
                c = 'f';
            else if (c == '\ue024')
                c = 'g';
            else if (c == '\ue025')
                c = 'h';
            else if (c == '\ue026')
                c = 'j';
            else if (c == '\ue027')
                c = 'k';
            else if (c == '\ue028')
                c = 'm';
            else if (c == '\ue029')
                c = 'n';
            else if (c == '\ue02a')
                c = 'p';
            else if (c == '\ue02b')
                c = 'r';
            else if (c == '\ue02c')
                c = 's';
            else if (c != ']' && c != '\n' && c != '\r' && c != ' ' && c != '\u00d8' && c != '\u00B1' && (c < '+' || c > '.') && (c < '0' || c > '9') && (c < 'A' || c > 'Z') && string.IsNullOrEmpty(arialConvert))
            {
                c = (char)(c + '\ue100');
            }

            if (framed)
                return ConvertToFramed(c);
            else
                return c;
        }

        /// <summary>
        /// These string forms frame or unframe one character at a time, and characters without a
        /// counterpart pass through unchanged.
        /// </summary>
        internal static string ConvertToFramed(String text)
        {
            StringBuilder result = new StringBuilder();

            foreach (char c in text)
            {
                result.Append(ConvertToFramed(c));
            }

            return result.ToString();
        }

        internal static string ConvertToUnframed(String text)
        {
            StringBuilder result = new StringBuilder();

            foreach (char c in text)
            {
                result.Append(ConvertToUnframed(c));
            }

            return result.ToString();
        }

        /// <summary>
        /// These are framed code points that ConvertToFramed must not produce; a symbol whose
        /// shifted code appears here is returned unshifted.
        /// </summary>
        private static readonly char[] symbolsWithNoFramedVersion = new char[]{'\ue321','\ue322','\ue323',
            '\ue324','\ue325','\ue33a','\ue340','\ue37e',
            '\ue4e0', '\ue4e1', '\ue4e2', '\ue4e3', '\ue4e4',
            '\ue4e5', '\ue4e6', '\ue4e7'};

        /// <summary>
        /// Plain characters from U+0020 to U+00B5, except lowercase letters, move up by U+E000, so
        /// 'A' becomes U+E041. Lowercase letters fall through and come back unchanged.
        /// </summary>
        internal static char ConvertToFramed(char c)
        {
            if (c >= '\u0020' && c <= '\u00B5' && !(c >= 'a' && c <= 'z'))
            {
                return (char)(c + '\ue000');
            }
            // Symbols in the U+E100 block move up by U+0200, for example U+E16D becomes U+E36D,
            // unless their framed code is listed as having no framed version.
            if (c >= '\ue121' && c <= '\ue17a' && !symbolsWithNoFramedVersion.Contains((char)(c + ('\ue300' - '\ue100'))) ||
                c == '\ue1df' || c >= '\ue208' && c <= '\ue20d')
            {
                // Because && binds tighter than ||, the exclusion list only applies to the U+E121
                // to U+E17A range. U+E1DF and U+E208 to U+E20D always shift, for example U+E208 to
                // U+E408.
                return (char)(c + ('\ue300' - '\ue100'));
            }
            // Ø lies above U+00B5, so it gets its own framed code.
            if (c == '\u00d8') return '\ue377';
            return c;
        }

        internal static char ConvertToUnframed(char c)
        {
            // Reverses the first ConvertToFramed rule, so U+E041 gives back 'A'.
            if (c >= '\ue020' && c <= '\ue0b5')
            {
                return (char)(c - '\ue000');
            }
            // This check runs before the U+E321 to U+E37A range, so U+E377 always unframes to Ø
            // rather than to U+E177.
            if (c == '\ue377') return '\u00d8';
            // Reverses the U+E100 block shift, for example U+E408 back to U+E208; the exclusion
            // list is not consulted here.
            if (c >= '\ue321' && c <= '\ue37a' || c == '\ue3df' || c >= '\ue408' && c <= '\ue40d')
            {
                return (char)(c - ('\ue300' - '\ue100'));
            }
            return c;
        }

        /// <summary>
        /// With ignoreUnframable false, each character must lie in a range that ConvertToUnframed
        /// changes. With it true, each character only needs to be left as is by ConvertToFramed,
        /// which holds for framed code points and also for characters with no framed form, such as
        /// lowercase letters or line breaks. An empty string counts as framed either way.
        /// </summary>
        private static bool IsFramed(string text, bool ignoreUnframable)
        {
            if (!ignoreUnframable)
            {
                // A string is framed if every character
                // has an unframed counterpart.
                return text.All((c) =>
                {
                    char unframed = ConvertToUnframed(c);
                    return c != unframed;
                });
            }
            else
            {
                return text.All((c) =>
                    {
                        return c == ConvertToFramed(c);
                    });
            }

        }

        /// <summary>
        /// Maps a condition code to one symbol from the U+E1xx and U+E2xx blocks, for example "M"
        /// to U+E16D; each returned symbol has a framed form under ConvertToFramed. Matching is
        /// case-sensitive, and unknown codes and null give an empty string.
        /// </summary>
        private static string GetConditionCharacter(string conditionCode)
        {
            StringBuilder condition = new StringBuilder("");
            switch (conditionCode)
            {
                case "M":
                    condition.Append('\ue16d');
                    break;
                case "L":
                    condition.Append('\ue16c');
                    break;
                case "S":
                    condition.Append('\ue1df');
                    break;
                case "T":
                    condition.Append('\ue174');
                    break;
                case "F":
                    condition.Append('\ue166');
                    break;
                case "P":
                    condition.Append('\ue170');
                    break;
                case "ST":
                    condition.Append('\ue173');
                    break;
                case "U":
                    condition.Append('\ue20d');
                    break;
                case "CF":
                    condition.Append('\ue20a');
                    break;
            }
            return condition.ToString();
        }

    }
}
