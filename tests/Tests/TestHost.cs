using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using FrontHost;
using Resto.Front.Api;
using Xunit;

// The plug-ins share the static PluginContext and the console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// FrontHost's in-memory host set into PluginContext, with the console captured.
    /// </summary>
    internal sealed class TestHost : IDisposable
    {
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter output = new StringWriter();

        public InMemoryOperationService Operations { get; } = new InMemoryOperationService();

        public TestHost()
        {
            Console.SetOut(TextWriter.Synchronized(output));
            PluginContext.Log = new ConsoleLog();
            PluginContext.Operations = Operations;
        }

        public string Output => output.ToString();

        /// <summary>
        /// A loopback port that nothing listens on once this returns.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Console.SetOut(console);
        }
    }
}
