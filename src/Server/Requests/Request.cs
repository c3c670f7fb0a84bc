/*
 * Base of the server requests. A request posts its command and data as JSON to the server address
 * held in PlayerPrefs "server_url" and hands the data part of the reply to OnXSFDataReady.
 * Request body: {"command": "<command>", "data": {...}} (AuthorizedRequest adds "user_id").
 * Reply: {"data": {...}} on success or {"error": "<message>"} on failure.
 * IsBusy is set while a request runs; an error clears it, a success leaves clearing it to
 * OnXSFDataReady (the base one clears it). The coroutines run on UnityHelper, a persistent
 * object made on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Assets.Scripts.Game.Managers;

using UnityEngine;

namespace Assets.Scripts.Server.Requests
{
    public abstract class Request
    {
        public const string ServerUrlKey = "server_url";

        private static MonoBehaviour _unityHelper;

        private readonly string _command;

        protected Request(string command)
        {
            _command = command;
        }

        /// <summary>
        /// Runs coroutines for requests and their users; it survives scene loads.
        /// </summary>
        public static MonoBehaviour UnityHelper
        {
            get
            {
                if (_unityHelper == null)
                {
                    var helperObject = new GameObject("RequestUnityHelper");
                    UnityEngine.Object.DontDestroyOnLoad(helperObject);
                    _unityHelper = helperObject.AddComponent<UpdateManager>();
                }
                return _unityHelper;
            }
        }

        public bool IsBusy { get; protected set; }

        /// <summary>
        /// Sends the request's data; requests with data override it and call RunAsync(data).
        /// </summary>
        public virtual void RunAsync()
        {
            RunAsync(new JSONObject(JSONObject.Type.OBJECT));
        }

        public void RunAsync(JSONObject data)
        {
            IsBusy = true;
            UnityHelper.StartCoroutine(Send(FormRequestBody(data)));
        }

        /// <summary>
        /// Waits until the previous run has finished, then runs again.
        /// </summary>
        public IEnumerator WaitAndRun()
        {
            while (IsBusy)
            {
                yield return null;
            }
            RunAsync();
        }

        protected virtual JSONObject FormRequestBody(JSONObject data)
        {
            var body = new JSONObject();
            body.AddField("command", _command);
            body.AddField("data", data);
            return body;
        }

        protected virtual void OnXSFDataReady(JSONObject xsfData)
        {
            IsBusy = false;
        }

        protected virtual void OnError(string error)
        {
            Debug.LogError(GetType().Name + " failed: " + error);
            IsBusy = false;
        }

        private IEnumerator Send(JSONObject body)
        {
            var url = PlayerPrefs.GetString(ServerUrlKey);
            if (string.IsNullOrEmpty(url))
            {
                OnError("no server address in PlayerPrefs \"" + ServerUrlKey + "\"");
                yield break;
            }

            var headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };
            var www = new WWW(url, Encoding.UTF8.GetBytes(body.ToString()), headers);
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                OnError(www.error);
                yield break;
            }

            JSONObject reply;
            try
            {
                reply = new JSONObject(www.text);
            }
            catch (Exception e)
            {
                OnError("unreadable reply: " + e.Message);
                yield break;
            }

            if (reply.HasField("error"))
            {
                OnError(reply["error"].str);
                yield break;
            }
            if (!reply.HasField("data"))
            {
                OnError("reply has no data");
                yield break;
            }
            OnXSFDataReady(reply["data"]);
        }
    }
}
