namespace PandaKeywords.Core
{
    using System.Collections.Generic;

    internal class CollectionProcessor
    {
        // Shared by every instance: each source builds its own.
        internal static List<KeyValuePair<string, string>> Words = new List<KeyValuePair<string, string>>();

        public void addWords(string word, string sourceName)
        {
            Words.Add(new KeyValuePair<string, string>(word, sourceName));
        }
    }
}
