/*
 * Tests the sources against a local HttpListener that answers every request with the text in
 * reply. The constructor starts the listener on a free port, points SUGGEST_HOST at it, and resets
 * the static word list and source tags, because all tests share that state.
 */
namespace PandaKeywords.Tests
{
    using Metadata.Resolution;
    using PandaKeywords.Conf;
    using PandaKeywords.Core;
    using PandaKeywords.Source;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;
    using Xunit;

    public class JobTests : IDisposable
    {
        private HttpListener listener = new HttpListener();
        private string reply = "";

        public JobTests()
        {
            // Binding port 0 lets the OS pick a free port, which is read back and then released so
            // the HttpListener can use it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string host = "http://127.0.0.1:" + ((IPEndPoint) probe.LocalEndpoint).Port;
            probe.Stop();
            this.listener.Prefixes.Add(host + "/");
            this.listener.Start();
            Task.Run(this.serve);
            Environment.SetEnvironmentVariable("SUGGEST_HOST", host);
            CollectionProcessor.Words.Clear();
            Setting.Sources = new List<string> { "char234", "charj21" };
        }

        private void serve()
        {
            // Requests are served until Dispose closes the listener; GetContext then throws, and
            // the background task ends.
            while (true)
            {
                HttpListenerContext context = this.listener.GetContext();
                // The reply is read on every request, so a test can change it after the server has
                // started.
                byte[] body = Encoding.UTF8.GetBytes(this.reply);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            this.listener.Close();
        }

        [Fact]
        public void MainPrintsTrimmedWordsOfEachSource()
        {
            this.reply = "{\"s\":[{\"q\":\" tea cup \",\"item\":[{\"word\":\" green tea \"}]}]}";
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            // Program and Main are internal, so Main is reached through the assembly's entry point
            // with one argument.
            typeof(Setting).Assembly.EntryPoint.Invoke(null, new object[] { new string[] { "tea" } });
            // Carriage returns are stripped, so the expected text holds whatever line ending
            // Console.WriteLine writes.
            Assert.Equal("tea cup\tchar234\ngreen tea\tcharj21\n", output.ToString().Replace("\r", ""));
        }

        [Fact]
        public void UnreadableReplyRemovesOnlyThatSourceAndKeepsEarlierWords()
        {
            // The second entry has no item list, and the test expects this to remove only charj21
            // while keeping the word b already collected from the first entry.
            this.reply = "{\"s\":[{\"q\":\"a\",\"item\":[{\"word\":\"b\"}]},{\"q\":\"c\"}]}";
            new Douyin().getResult("x");
            new ToutiaoApp().getResult("x");
            Assert.Equal(new List<string> { "char234" }, Setting.Sources);
            Assert.Contains(new KeyValuePair<string, string>("b", "charj21"), CollectionProcessor.Words);
        }

        [Fact]
        public void NoServerRemovesTheSource()
        {
            // With the listener closed, nothing answers on SUGGEST_HOST, so the request fails.
            this.listener.Close();
            new Douyin().getResult("tea");
            Assert.DoesNotContain("char234", Setting.Sources);
        }

        [Fact]
        public void MetadataResolverResolvesTokensOfItsModule()
        {
            Assert.Equal(typeof(Douyin).TypeHandle, MetadataResolver.ResolveTypeHandle(typeof(Douyin).MetadataToken));
            FieldInfo field = typeof(MetadataResolver).GetField("CurrentModuleHandle", BindingFlags.Static | BindingFlags.NonPublic);
            Assert.Equal(field.FieldHandle, MetadataResolver.ResolveFieldHandle(field.MetadataToken));
            // A token that names no type in the module must throw ArgumentException or a subclass
            // of it.
            Assert.ThrowsAny<ArgumentException>(() => MetadataResolver.ResolveTypeHandle(0x02FFFFFF));
        }
    }
}
