// Stand-in for the Unity engine's obsolete WWW class: a GET through the UnityWebRequest stand-in (real HTTP, with the
// host-name setting), waited on with `yield return www` until it is done.
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private readonly UnityWebRequest _request;

        public WWW(string url)
        {
            _request = UnityWebRequest.Get(url);
            _request.SendWebRequest();
        }

        public bool isDone => _request.isDone;
        public string error => _request.isDone ? _request.error : null;
        public string text => _request.isDone ? _request.downloadHandler.text : "";
        public byte[] bytes => _request.isDone ? _request.downloadHandler.data : new byte[0];
        public override bool keepWaiting => !_request.isDone;
    }
}
