/*
 * Converts nominal text between framed and unframed forms through CharacterTranslationUtils. Pipe
 * delimiters are added before framing and stripped after unframing.
 */
using DrariVia.GDT;
using System.Text;

namespace BelnoVio.Model
{
    class BasicDimProcessor
    {
        internal static string FrameNominal(string text, bool frame)
        {
            if (!frame) return CharacterTranslationUtils.ConvertToUnframed(text).Replace("|", "");
            else return CharacterTranslationUtils.ConvertToFramed(AddPipes(text).ToString());
        }

        private static StringBuilder AddPipes(string text)
        {
            StringBuilder newText = new StringBuilder();
            int index = text.IndexOf(CharacterTranslationUtils.ConvertToFramed("|"));

            if (index == -1)
                newText.Append("|");

            newText.Append(text);

            // Text with no framed pipe gets one at each end ("10" becomes "|10|"). Text with one
            // gets a closing pipe only, and text with two or more is left as is.
            if (index == -1 || (index != -1 && text.IndexOf(CharacterTranslationUtils.ConvertToFramed("|"), (index + 1)) == -1))
                newText.Append("|");
            return newText;
        }
    }
}
