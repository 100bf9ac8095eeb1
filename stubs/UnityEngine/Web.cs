// Stand-in for the Unity engine (not Unity's code): web requests, made for real with HttpClient.
// The setting UNITY_WWW_MAP ("https://fixed.address=http://127.0.0.1:port")
// sends requests for a fixed address to a stand-in server on this machine.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        byte[] bytes = new byte[0];

        public string error { get; private set; }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public bool isDone { get; private set; }

        // A texture of the size that the PNG's header gives.
        public Texture2D texture
        {
            get
            {
                if (bytes.Length < 24) return new Texture2D(8, 8);
                // Unity decodes the downloaded image, but here only the width and height are read,
                // big-endian, from header bytes 16 and 20.
                Func<int, int> at = i => bytes[i] << 24 | bytes[i + 1] << 16 | bytes[i + 2] << 8 | bytes[i + 3];
                return new Texture2D(at(16), at(20));
            }
        }

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form)
            : this(url, form.data, new Dictionary<string, string> { ["Content-Type"] = "application/x-www-form-urlencoded" }) { }

        // A POST when there is data, a GET otherwise; done when the constructor returns.
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            // Unlike Unity's WWW, which returns at once and finishes over later frames, this
            // constructor blocks until the response or an error arrives.
            string[] pair = (Environment.GetEnvironmentVariable("UNITY_WWW_MAP") ?? "").Split('=');
            if (pair.Length == 2 && url.StartsWith(pair[0]))
                url = pair[1] + url.Substring(pair[0].Length);
            var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null) request.Content = new ByteArrayContent(postData);
            foreach (var h in headers ?? new Dictionary<string, string>())
                if (h.Key == "Content-Type")
                {
                    if (request.Content != null) request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                else
                    request.Headers.TryAddWithoutValidation(h.Key, h.Value);
            try
            {
                using (var response = Client.Send(request))
                {
                    bytes = response.Content.ReadAsByteArrayAsync().Result;
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            isDone = true;
        }
    }

    public class WWWForm
    {
        readonly List<string> fields = new List<string>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value));
        }

        public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
    }
}
