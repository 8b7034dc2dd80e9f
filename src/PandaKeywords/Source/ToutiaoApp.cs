/*
 * Builds the same suggestion request as the other source but reads the response as nested groups.
 * Each element of "s" holds an "item" array, and every "word" value in it is trimmed and added to
 * a CollectionProcessor under this source's name. A failure while reading removes the source from
 * the settings.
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

    internal class ToutiaoApp
    {
        private CollectionProcessor collection;
        private Setting settings;
        private string sourceName;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void getResult(string wd)
        {
            string str = HttpEntry.getHtml("https://suggestion.baidu.com/su?wd=" + HttpUtility.UrlEncode(wd) + "&action=opensearch&cb=baidu_suggestion_0", Encoding.UTF8);
            try
            {
                JArray groups = (JArray) JObject.Parse(str)["s"];
                // The outer loop walks the groups and the inner loop walks each group's items, so
                // two groups holding 3 and 2 items give 5 addWords calls in group order.
                for (int i = 0; i < groups.Count; i++)
                {
                    JArray items = (JArray) groups[i]["item"];
                    for (int j = 0; j < items.Count; j++)
                    {
                        string word = items[j]["word"].ToString();
                        this.collection.addWords(word.Trim(), this.sourceName);
                    }
                }
            }
            catch
            {
                // A missing "item" array or "word" key in any group stops all remaining groups and
                // unregisters this source, even though words from earlier groups were already
                // added.
                this.settings.removeSource(this.sourceName);
                return;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ToutiaoApp()
        {
            this.collection = new CollectionProcessor();
            this.settings = new Setting();
            this.sourceName = "charj21";
        }
    }
}
