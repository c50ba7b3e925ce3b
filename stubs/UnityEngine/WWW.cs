// Stand-in for the Unity engine's WWW and WWWForm. No request leaves this machine: a request goes to the handler
// the host registered for its URL with Engine.Serve (a stand-in of a server) and finishes on the next frame;
// any other URL ends with an error, as with no network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string name, string value) => fields.Add(new KeyValuePair<string, string>(name, value));
        public void AddField(string name, int value) => AddField(name, value.ToString());
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value ?? ""))));
        /// <summary>The fields of a posted form body, for a server stand-in to read.</summary>
        public static Dictionary<string, string> Parse(byte[] body) =>
            Encoding.UTF8.GetString(body ?? new byte[0]).Split('&', StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split('=', 2)).ToDictionary(p => Uri.UnescapeDataString(p[0]), p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : "");
    }

    public class WWW : IDisposable
    {
        readonly int doneFrame;
        readonly string answer, failure;
        public string url { get; }

        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, WWWForm form) : this(url, form.data) { }
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            doneFrame = Time.frameCount + 1;
            var server = Engine.ServerFor(url);
            if (server == null) { failure = "Could not resolve host: " + url; return; }
            try { answer = server(url, postData); }
            catch (Exception e) { failure = e.Message; }
        }
        public bool isDone => Time.frameCount >= doneFrame;
        public string error => isDone ? failure : null;
        public string text => isDone && failure == null ? answer ?? "" : "";
        public byte[] bytes => Encoding.UTF8.GetBytes(text);
        public float progress => isDone ? 1 : 0;
        public void Dispose() { }
    }
}
