// Replacement for the ICSharpCode.TextEditor library, which no package registry here serves.
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor.Util
{
    public static class TextUtility
    {
        /// <summary>
        /// Whether the text from offset, length characters long, is word; false where the lengths
        /// differ or the region passes the end of the text.
        /// </summary>
        public static bool RegionMatches(IDocument document, bool casesensitive, int offset, int length, string word)
        {
            if (length != word.Length || offset + length > document.TextLength)
            {
                return false;
            }
            for (int i = 0; i < length; i++)
            {
                char found = document.GetCharAt(offset + i);
                if (casesensitive ? found != word[i] : char.ToUpperInvariant(found) != char.ToUpperInvariant(word[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
