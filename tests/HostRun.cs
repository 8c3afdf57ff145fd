using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Host;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Runs one part through the host, as a player would, and keeps what it printed.</summary>
    public sealed class HostRun : IDisposable
    {
        private readonly TextWriter _console = Console.Out;
        private readonly StringWriter _output = new StringWriter();
        private readonly HostSession _session = new HostSession();

        public HostRun(string part, string dataPath = null)
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath ?? NewDataPath());
            Console.SetOut(_output);
            _session.Start(part);
        }

        public static string NewDataPath() => Path.Combine(Path.GetTempPath(), "host-tests", Guid.NewGuid().ToString("N"));

        public string Output => _output.ToString();

        public HostRun Do(params string[] lines)
        {
            foreach (var line in lines) _session.Execute(line);
            return this;
        }

        public void Dispose()
        {
            Console.SetOut(_console);
            StandInStore.Current = new StandInStore();
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>A store that takes the player's payment: only tests switch the store to paid.</summary>
    public sealed class PaidStore : StandInStore
    {
        protected override bool Pay(Product product) => true;
    }

    /// <summary>A validation server that finds every receipt valid: only tests switch the server to valid.</summary>
    public sealed class ValidServer : ValidationServer.ValidationServer
    {
        public ValidServer(int port) : base(port) { }
        protected override bool IsValid(Newtonsoft.Json.Linq.JObject request) => true;
    }

    /// <summary>A local web page that answers every request with 200, standing for the internet the game checks for.</summary>
    public sealed class LocalWeb : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public LocalWeb()
        {
            var address = $"http://127.0.0.1:{HostRun.FreePort()}/";
            _listener.Prefixes.Add(address);
            _listener.Start();
            _listener.BeginGetContext(Answer, null);
            Environment.SetEnvironmentVariable("UNITY_HOST_MAP", "google.com=" + address);
        }

        private void Answer(IAsyncResult result)
        {
            try
            {
                var context = _listener.EndGetContext(result);
                _listener.BeginGetContext(Answer, null);
                context.Response.StatusCode = 200;
                context.Response.Close();
            }
            catch (Exception) { }
        }

        public void Dispose() => _listener.Close();
    }

    /// <summary>A validation server stand-in on a free local port, reached through the host-name setting.</summary>
    public static class LocalServer
    {
        public static T Start<T>(Func<int, T> create) where T : ValidationServer.ValidationServer
        {
            var server = create(HostRun.FreePort());
            server.Start();
            Environment.SetEnvironmentVariable("UNITY_HOST_MAP", "purchase-validation.example=" + server.Address);
            return server;
        }
    }
}
