using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the server replacement (stubs/Server) on a free loopback port, offering the client
    /// package in Package as version 2.0.0, and lays software.xml one folder above the test
    /// assembly, where Xmlhelper reads it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// Four levels above the test output folder is where stubs and the shipped software.xml
        /// sit.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
        public static readonly string SettingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "software.xml");
        public readonly string URL;
        public readonly string Package = Path.Combine(Path.GetTempPath(), "client-package-" + Guid.NewGuid().ToString("N"));
        private readonly Process server;

        public ServerFixture()
        {
            // Port 0 lets the OS pick a free port. The probe is stopped so the server can bind
            // that same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            URL = "http://127.0.0.1:" + port + "/";

            Directory.CreateDirectory(Path.Combine(Package, "lang"));
            File.WriteAllText(Path.Combine(Package, "FennotixClient.exe"), "client 2.0.0");
            File.WriteAllText(Path.Combine(Package, "lang", "zh-CN.txt"), "语言 2.0.0");

            string dll = Path.Combine(Root, "stubs", "Server", "bin", "Debug", "net10.0", "Server.dll");
            server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --urls " + URL + " --UpdatePackage \"" + Package + "\" --UpdateVersion 2.0.0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Output is redirected and drained so that a full pipe never blocks the server.
            server.OutputDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            // This polls every 100 ms until a TCP connect succeeds. After 300 tries, about 30
            // seconds, the filter lets SocketException escape and the fixture fails.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (TcpClient client = new TcpClient("127.0.0.1", port))
                    {
                        break;
                    }
                }
                catch (SocketException) when (i < 300)
                {
                    Thread.Sleep(100);
                }
            }
            // The settings are written only once the server answers, so their URL is always live.
            ResetSettings();
        }

        /// <summary>
        /// Lays the shipped software.xml anew, its URL pointing at this server.
        /// </summary>
        public void ResetSettings()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Root, "software.xml"));
            // Only URL changes; every other value stays as shipped.
            doc.DocumentElement["URL"].InnerText = URL;
            doc.Save(SettingsPath);
        }

        public void Dispose()
        {
            // The server is stopped before its package folder is deleted.
            server.Kill();
            server.WaitForExit();
            Directory.Delete(Package, true);
        }
    }

    /// <summary>
    /// Every class in the "server" collection shares one fixture, and xUnit runs them one after
    /// another. This matters because they all rewrite the same software.xml.
    /// </summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
