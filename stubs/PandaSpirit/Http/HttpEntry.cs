// Stand-in for the maker's own HTTP library, which no registry serves: a plain GET.
// SUGGEST_HOST, where set, takes the place of the address's scheme and host.
namespace PandaSpirit.Http
{
    using System;
    using System.Net.Http;
    using System.Text;

    internal class HttpEntry
    {
        public static string getHtml(string url, Encoding encoding)
        {
            string host = Environment.GetEnvironmentVariable("SUGGEST_HOST");
            if (!string.IsNullOrEmpty(host))
            {
                url = host.TrimEnd('/') + new Uri(url).PathAndQuery;
            }
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    return encoding.GetString(client.GetByteArrayAsync(url).Result);
                }
            }
            catch
            {
                // The callers read an empty reply as one they cannot read.
                return "";
            }
        }
    }
}
