/*
 * Fetches suggestion words for a query from a Baidu suggestion endpoint and reads the JSON
 * response's "s" array. Each entry's "q" value is trimmed and added to a CollectionProcessor,
 * tagged with this source's name. If reading the response fails, the source is removed from the
 * settings instead.
 */
namespace PandaKeywords.Source
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using PandaKeywords.Conf;
    using PandaKeywords.Core;
    using PandaSpirit.Http;
    using System;
    using System.Text;
    using System.Web;

    internal class Douyin
    {
        private CollectionProcessor collection;
        private Setting settings;
        private string sourceName;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void getResult(string wd)
        {
            string str = HttpEntry.getHtml("https://suggestion.baidu.com/su?wd=" + HttpUtility.UrlEncode(wd) + "&action=opensearch&cb=baidu_suggestion_0", Encoding.UTF8);
            // Only the parsing and collecting are guarded here; the fetch above sits outside this
            // block.
            try
            {
                JArray suggestions = (JArray) JObject.Parse(str)["s"];
                for (int i = 0; i < suggestions.Count; i++)
                {
                    string word = suggestions[i]["q"].ToString();
                    this.collection.addWords(word.Trim(), this.sourceName);
                }
            }
            catch
            {
                // Any failure, such as a missing "s" key or an entry without "q", ends the loop
                // and unregisters this source, while words added earlier in the loop have already
                // been passed to the collection.
                this.settings.removeSource(this.sourceName);
                return;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Douyin()
        {
            this.collection = new CollectionProcessor();
            this.settings = new Setting();
            this.sourceName = "char234";
        }
    }
}
