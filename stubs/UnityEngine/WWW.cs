// A plain stand-in for the Unity engine's WWW and WWWForm: real HTTP, a GET or a POST of the form's
// fields url-encoded. A coroutine that yields a WWW is resumed when its request is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task request;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            request = Fetch(url, form);
        }

        public string text { get; private set; } = "";

        public string error { get; private set; }

        public bool isDone
        {
            get { return request.IsCompleted; }
        }

        /// <summary>
        /// Host's own hook, with no counterpart in Unity's WWW: it blocks the calling thread until
        /// the request ends.
        /// </summary>
        internal void Wait()
        {
            request.Wait();
        }

        async Task Fetch(string url, WWWForm form)
        {
            try
            {
                var response = form == null
                    ? await client.GetAsync(url).ConfigureAwait(false)
                    : await client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
                text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
