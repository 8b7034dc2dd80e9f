namespace PandaKeywords.Conf
{
    using System.Collections.Generic;

    internal class Setting
    {
        // The sources still asked, shared by every instance.
        internal static List<string> Sources = new List<string> { "char234", "charj21" };

        public void removeSource(string sourceName)
        {
            Sources.Remove(sourceName);
        }
    }
}
