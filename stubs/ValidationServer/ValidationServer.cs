// Stand-in for the purchase validation server: a small local HTTP server for POST /api/v1/google/purchase. It reads the
// request model and answers that the receipt is not valid ({"result":"NotValid"}); a request without a product id or
// a receipt gets 400. Only a test may switch it to valid, by overriding IsValid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValidationServer
{
    public class ValidationServer : IDisposable
    {
        public const string Route = "/api/v1/google/purchase";

        private readonly HttpListener _listener = new HttpListener();
        private readonly List<(string contentType, string body)> _received = new List<(string, string)>();

        public ValidationServer(int port)
        {
            Address = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(Address);
        }

        public string Address { get; }

        /// <summary>The requests received so far, in order: their content type and body.</summary>
        public IReadOnlyList<(string contentType, string body)> Received
        {
            get { lock (_received) return _received.ToArray(); }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>Whether the receipt in the request is valid; the stand-in never finds it so.</summary>
        protected virtual bool IsValid(JObject request) => false;

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            int status = 200;
            string reply;
            if (request.HttpMethod != "POST" || request.Url.AbsolutePath != Route)
            {
                status = 404;
                reply = "{\"error\":\"not found\"}";
            }
            else
            {
                var body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                lock (_received) _received.Add((request.ContentType, body));
                JObject model = null;
                try { model = JObject.Parse(body); }
                catch (JsonException) { }
                if (model == null || string.IsNullOrEmpty((string)model["productId"]) || string.IsNullOrEmpty((string)model["reciept"]))
                {
                    status = 400;
                    reply = "{\"error\":\"productId and reciept are required\"}";
                }
                else reply = "{\"result\":\"" + (IsValid(model) ? "Valid" : "NotValid") + "\"}";
                Console.WriteLine($"[validation server] {request.ContentType} {body} -> {status} {reply}");
            }
            var bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            if (_listener.IsListening) _listener.Stop();
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            using (var server = new ValidationServer(port))
            {
                server.Start();
                Console.WriteLine($"Validation server stand-in listening on {server.Address}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
