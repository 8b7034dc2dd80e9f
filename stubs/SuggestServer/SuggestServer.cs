// Stand-in for the suggestion server that the sources ask, which can't be had here:
// every GET answers {"q": wd, "s": [...]} with each known query that contains wd.
namespace SuggestServer
{
    using Newtonsoft.Json.Linq;
    using System.Net;
    using System.Text;

    internal class SuggestServer
    {
        private static string[] queries = new string[] { "green tea", "milk tea", "tea cup", "phone case", "mobile phone" };

        private static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8089") + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string wd = context.Request.QueryString["wd"] ?? "";
                JArray s = new JArray();
                for (int i = 0; i < queries.Length; i++)
                {
                    if (queries[i].Contains(wd))
                    {
                        s.Add(new JObject { { "q", queries[i] }, { "item", new JArray(new JObject { { "word", queries[i] } }) } });
                    }
                }
                byte[] body = Encoding.UTF8.GetBytes(new JObject { { "q", wd }, { "s", s } }.ToString());
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
