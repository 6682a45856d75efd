// Stand-in of Unity's web requests, not the engine: real HTTP through .NET's HttpClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }
}

namespace UnityEngine.Networking
{
    public class UploadHandlerRaw
    {
        internal readonly byte[] data;

        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }
    }

    public class DownloadHandlerBuffer
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly HttpRequestMessage message;
        private string contentType;
        public UploadHandlerRaw uploadHandler;
        public DownloadHandlerBuffer downloadHandler;
        // The HTTP status, 0 where no reply came.
        public long responseCode;

        public UnityWebRequest(string url, string method)
        {
            message = new HttpRequestMessage(new HttpMethod(method), url);
        }
        public static UnityWebRequest Get(string url) => new UnityWebRequest(url, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        // A form with no file goes as application/x-www-form-urlencoded, as Unity sends it.
        public static UnityWebRequest Post(string url, WWWForm form)
        {
            UnityWebRequest request = new UnityWebRequest(url, "POST") { downloadHandler = new DownloadHandlerBuffer() };
            request.uploadHandler = new UploadHandlerRaw(new FormUrlEncodedContent(form.fields).ReadAsByteArrayAsync().Result);
            request.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            return request;
        }
        // Content-Type goes on the body, the others on the request.
        public void SetRequestHeader(string name, string value)
        {
            if (name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
            {
                contentType = value;
            }
            else
            {
                message.Headers.TryAddWithoutValidation(name, value);
            }
        }
        /// <summary>
        /// The send runs on a thread-pool task that StartCoroutine waits on. Unity instead returns
        /// a UnityWebRequestAsyncOperation that the engine advances between frames.
        /// </summary>
        public AsyncOperation SendWebRequest() => new AsyncOperation { task = Task.Run(Send) };
        private void Send()
        {
            if (uploadHandler != null)
            {
                message.Content = new ByteArrayContent(uploadHandler.data);
                message.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
            }
            try
            {
                using HttpResponseMessage response = client.Send(message);
                responseCode = (long)response.StatusCode;
                if (downloadHandler != null)
                {
                    downloadHandler.text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
                }
            }
            catch (HttpRequestException)
            {
                responseCode = 0;
            }
        }
        public void Dispose() => message.Dispose();
    }
}
