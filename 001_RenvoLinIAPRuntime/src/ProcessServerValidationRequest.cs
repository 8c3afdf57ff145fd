/*
 * Posts a RequestModel as JSON to the purchase endpoint and reports the parsed reply
 * asynchronously. SendRequest builds the request through JsonContentWebRequest, starts it and
 * subscribes to the operation's completed event, so the callback fires after SendRequest has
 * returned.
 */
using RenvoLin.IAP.Runtime.Utility;
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace RenvoLin.IAP.Runtime
{
    public class ProcessServerValidationRequest
    {
        private const string Api = "api/v1/google/purchase";

        private readonly string _serverAddress;
        private readonly RequestModel _requestModel;

        public ProcessServerValidationRequest(string serverAddress, RequestModel requestModel)
        {
            _serverAddress = serverAddress;
            _requestModel = requestModel;
        }

        public void SendRequest(Action<ResultPurchaseValidation> callback)
        {
            var www = CreateWebRequest();
            var requestOperation = www.SendWebRequest();
            requestOperation.completed += operation =>
            {
                if (operation.isDone)
                {
                    // Any response text is parsed with JsonUtility and passed to the callback,
                    // whatever the request's result.
                    callback(JsonUtility.FromJson<ResultPurchaseValidation>(www.downloadHandler.text));
                }
            };
        }

        private UnityWebRequest CreateWebRequest()
        {
            var json = GetPostData();
            return JsonContentWebRequest.CreatePostRequest(GetAddress(), json);
        }

        private string GetPostData()
        {
            return _requestModel.GetPostRequestBody();
        }

        private string GetAddress()
        {
            // The path is joined by plain concatenation, so the server address has to end with a
            // slash.
            return _serverAddress + Api;
        }
    }
}
