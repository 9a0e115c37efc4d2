using pelriVio.BCF;
using pelriVio.BCF.Entities.Authentication;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pelriVioBCFAPI.Tests
{
    /// <summary>
    /// Starts stubs/BcfServer on a free loopback port, with a fresh store from stubs/BcfServer/store.json, for each test.
    /// The sign-in's browser is stubs/bin/xdg-open.
    /// </summary>
    public abstract class BcfServerTest : IDisposable
    {
        protected const string DemoProject = "9f3c4a2e-0d1b-4c55-8a57-2f1e6c0b7d10";
        protected const string ArchiveProject = "0c7d5e91-3a2b-4f6d-9e18-7b4a2c5d6e30";
        protected const string ClashTopic = "5b3e2c1a-7f44-4e0b-9a8e-3c2d1b0a9f01";
        protected const string FireDoorTopic = "5b3e2c1a-7f44-4e0b-9a8e-3c2d1b0a9f02";
        protected const string LockedTopic = "5b3e2c1a-7f44-4e0b-9a8e-3c2d1b0a9f11";

        private readonly Process server;

        protected BcfServerTest(int tokenLifetime = 3600)
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "BcfServer")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            var stubs = Path.Combine(root, "stubs");

            var path = Environment.GetEnvironmentVariable("PATH");
            if (!path.StartsWith(Path.Combine(stubs, "bin")))
                Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "bin") + ":" + path);

            int port = FreePort();
            ServerUrl = new Uri($"http://127.0.0.1:{port}");
            server = Process.Start(new ProcessStartInfo("dotnet",
                $"\"{stubs}/BcfServer/bin/Debug/net8.0/BcfServer.dll\" --port {port} --data \"{stubs}/BcfServer/store.json\" --token-lifetime {tokenLifetime}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            var line = server.StandardOutput.ReadLine();
            Assert.True(line != null && line.Contains("listening"), $"stubs/BcfServer did not start: {line}");
        }

        protected Uri ServerUrl { get; }

        /// <summary>a client as the program starts it: with the server registered and selected</summary>
        protected BCFAPIManager Connect()
        {
            var manager = new BCFAPIManager();
            manager.RegisterServer(ServerUrl);
            manager.SelectServer(ServerUrl);
            return manager;
        }

        protected BCFAPIManager SignIn()
        {
            Token.ClearRegistry();
            var manager = Connect();
            manager.Authenticate(TimeSpan.FromSeconds(30));
            Assert.True(manager.HasAuthentication);
            return manager;
        }

        protected static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
        }
    }
}
