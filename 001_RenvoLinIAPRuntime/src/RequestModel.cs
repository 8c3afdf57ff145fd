/*
 * Holds the validation payload and turns it into the JSON request body.
 */
using Newtonsoft.Json;

namespace RenvoLin.IAP.Runtime
{
    public class RequestModel
    {
        public string idfa;
        public string idfv;
        public string appsflyer_id;
        public string reciept;
        public string productId;
        public string bundleID;
        public long timestamp;
        public string appVersion;
        public bool Subscription;

        public string GetPostRequestBody()
        {
            // JSON keys match the field names exactly, so renaming a field changes what the server
            // receives.
            return JsonConvert.SerializeObject(this);
        }
    }
}
