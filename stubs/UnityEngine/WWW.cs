// Stand-in for Unity's WWW and WWWForm (the engine cannot be had here): a real HTTP request with HttpClient, started at construction; WWW_HOSTS can point a host at another address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private static HttpClient client = MakeClient();

        private volatile bool isDone_;
        private string text_ = "";
        private string error_;

        // POST with the form's fields (application/x-www-form-urlencoded) when a form is given, else GET.
        public WWW(string url, WWWForm form)
        {
            Task.Run(() => Send(url, form));
        }

        public string text
        {
            get { return text_; }
        }

        public string error
        {
            get { return error_; }
        }

        public override bool keepWaiting
        {
            get { return !isDone_; }
        }

        private async Task Send(string url, WWWForm form)
        {
            try
            {
                HttpResponseMessage response = form == null
                    ? await client.GetAsync(url)
                    : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                text_ = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                    error_ = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error_ = e.Message;
            }
            isDone_ = true;
        }

        private static HttpClient MakeClient()
        {
            SocketsHttpHandler handler = new SocketsHttpHandler();
            handler.ConnectCallback = Connect;
            HttpClient c = new HttpClient(handler);
            c.Timeout = TimeSpan.FromSeconds(30);
            return c;
        }

        // Like a hosts file: WWW_HOSTS="host=address:port,..." connects a request for that host to the address instead;
        // the request itself (URL, Host header, body) is unchanged.
        private static async ValueTask<Stream> Connect(SocketsHttpConnectionContext context, CancellationToken token)
        {
            string host = context.DnsEndPoint.Host;
            int port = context.DnsEndPoint.Port;
            string[] pairs = (Environment.GetEnvironmentVariable("WWW_HOSTS") ?? "").Split(',');
            for (int i = 0; i < pairs.Length; i++)
            {
                string[] map = pairs[i].Split('=');
                if (map.Length == 2 && map[0].Trim() == context.DnsEndPoint.Host)
                {
                    string[] to = map[1].Trim().Split(':');
                    host = to[0];
                    port = to.Length > 1 ? int.Parse(to[1]) : port;
                }
            }
            Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
            try
            {
                await socket.ConnectAsync(host, port, token);
                return new NetworkStream(socket, true);
            }
            catch
            {
                socket.Dispose();
                throw;
            }
        }
    }

    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }
}
