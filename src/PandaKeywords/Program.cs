/*
 * For each command-line argument, calls getResult on each source whose tag is listed in
 * Setting.Sources, then prints every collected word and its tag, separated by a tab.
 */
namespace PandaKeywords
{
    using PandaKeywords.Conf;
    using PandaKeywords.Core;
    using PandaKeywords.Source;
    using System;

    internal class Program
    {
        private static void Main(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // The check repeats for every argument, so a tag removed from Sources during one
                // lookup skips that source for later arguments.
                if (Setting.Sources.Contains("char234"))
                {
                    new Douyin().getResult(args[i]);
                }
                if (Setting.Sources.Contains("charj21"))
                {
                    new ToutiaoApp().getResult(args[i]);
                }
            }
            for (int i = 0; i < CollectionProcessor.Words.Count; i++)
            {
                Console.WriteLine(CollectionProcessor.Words[i].Key + "\t" + CollectionProcessor.Words[i].Value);
            }
        }
    }
}
