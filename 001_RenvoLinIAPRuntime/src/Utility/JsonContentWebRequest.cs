/*
 * Creates POST requests that carry a JSON body and buffer the server's response.
 */
using System;
using UnityEngine.Networking;

namespace RenvoLin.IAP.Runtime.Utility
{
    public class JsonContentWebRequest
    {
        public static UnityWebRequest CreatePostRequest(string address, string postData, int timeoutSec = 5)
        {
            var www = UnityWebRequest.Post(address, postData);
            www.SetRequestHeader("X-API-KEY", "");
            www.SetRequestHeader("Content-Type", "application/json");
            // The buffer handler lets callers read the reply as downloadHandler.text once the
            // request completes.
            www.downloadHandler = new DownloadHandlerBuffer();
            return www;
        }
    }
}
