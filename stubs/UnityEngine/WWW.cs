// Stand-in for Unity's WWW and WWWForm (the engine cannot be had here): a real HTTP request with HttpClient, started at construction.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private static HttpClient client = MakeClient();

        private volatile bool isDone_;
        private string text_ = "";
        private string error_;

        public WWW(string url) : this(url, null)
        {
        }

        // POST with the form's fields (application/x-www-form-urlencoded) when a form is given, else GET.
        public WWW(string url, WWWForm form)
        {
            Task.Run(() => Send(url, form));
        }

        public bool isDone
        {
            get { return isDone_; }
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
            HttpClient c = new HttpClient();
            c.Timeout = TimeSpan.FromSeconds(30);
            return c;
        }
    }

    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }
    }
}
