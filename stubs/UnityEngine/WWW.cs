/*
 * Stand-in for Unity's WWW: an HTTP request (a POST of postData with the given headers) sent with
 * System.Net.Http, started at construction and completed in the background. Like Unity's yield
 * instructions it is an IEnumerator that keeps going while the request runs, so a coroutine that
 * yields it resumes once isDone; it can also be polled through isDone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IEnumerator
    {
        private static readonly HttpClient Client = new HttpClient();

        private readonly Task _task;
        private byte[] _bytes = new byte[0];
        private string _error;

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
            if (postData != null)
            {
                request.Content = new ByteArrayContent(postData);
            }
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    // Content headers such as Content-Type belong to the body.
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
                    {
                        request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
            }
            _task = Task.Run(() => SendAsync(request));
        }

        public bool isDone
        {
            get { return _task.IsCompleted; }
        }

        /// <summary>Null when the request succeeded; the failure or the HTTP status otherwise.</summary>
        public string error
        {
            get { return isDone ? _error : null; }
        }

        /// <summary>The reply body as UTF-8 text; empty until done.</summary>
        public string text
        {
            get { return isDone ? Encoding.UTF8.GetString(_bytes) : string.Empty; }
        }

        object IEnumerator.Current
        {
            get { return null; }
        }

        bool IEnumerator.MoveNext()
        {
            return !isDone;
        }

        void IEnumerator.Reset()
        {
        }

        private async Task SendAsync(HttpRequestMessage request)
        {
            try
            {
                using (request)
                using (var response = await Client.SendAsync(request))
                {
                    _bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        _error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
        }
    }
}
