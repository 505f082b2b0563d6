using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientApi.Tests
{
    /// <summary>
    /// Starts the stand-in REST server (RestServer.dll, built beside the tests) on a free loopback port
    /// and stops it when the tests are done.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        private readonly System.Diagnostics.Process server;

        /// <summary>
        /// The base URL of the server.
        /// </summary>
        public string Url { get; }

        public ServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var start = new System.Diagnostics.ProcessStartInfo("dotnet") { UseShellExecute = false };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "RestServer.dll"));
            start.ArgumentList.Add("--urls");
            start.ArgumentList.Add(Url);
            server = System.Diagnostics.Process.Start(start);

            using (var http = new HttpClient())
            {
                for (int i = 0; ; i++)
                {
                    try
                    {
                        http.GetAsync(Url).Wait();
                        return;
                    }
                    catch (AggregateException) when (i < 200)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
        }

        public void Dispose()
        {
            server.Kill(true);
            server.WaitForExit();
            server.Dispose();
        }
    }

    /// <summary>
    /// All tests share one server and run one after another (Common.Token is static).
    /// </summary>
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }

    /// <summary>
    /// Base of the test classes: logs in as admin before each test.
    /// </summary>
    public abstract class ServerTest
    {
        protected readonly string Url;
        protected readonly ActorService Actors;

        protected ServerTest(ServerFixture server)
        {
            Url = server.Url;
            Actors = new ActorService(Url);
            Actors.Login("admin", "admin");
        }

        /// <summary>
        /// Asserts that the call fails with the given server error code and returns the error.
        /// </summary>
        protected static Entities.XimsExeption Fails(int code, Action call)
        {
            var ex = Assert.Throws<Entities.XimsExeption>(call);
            Assert.Equal(code, ex.Id);
            return ex;
        }
    }
}
