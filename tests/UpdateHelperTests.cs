using System;
using System.IO;
using PSClient_final;
using Xunit;

namespace Tests
{
    [Collection("server")]
    public class UpdateHelperTests : IDisposable
    {
        /// <summary>
        /// The client folder lies one level above the test output folder.
        /// </summary>
        private readonly string client = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Client");

        public UpdateHelperTests(ServerFixture server)
        {
            // UpdateClient rewrites Version, so without this reset the next test would start at
            // 2.0.0.
            server.ResetSettings();
        }

        public void Dispose()
        {
            // what the updater's window removes around each call, and the client folder
            foreach (string dir in new[] { client, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Client111") })
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
            // This relative name resolves against the current directory.
            File.Delete("Client.zip");
        }

        [Fact]
        public void AnOlderClientIsReplacedByTheNewPackage()
        {
            string reason = null;

            // The shipped settings must hold a Version below 2.0.0 for an update to be offered.
            Assert.True(new UpdateHelper().UpdateClient(ref reason));

            // On success the reason is set to "".
            Assert.Equal("", reason);
            Assert.Equal("client 2.0.0", File.ReadAllText(Path.Combine(client, "FennotixClient.exe")));
            Assert.Equal("语言 2.0.0", File.ReadAllText(Path.Combine(client, "lang", "zh-CN.txt")));
            Assert.Equal("2.0.0", new Xmlhelper().GetXmlNode("Version"));
        }

        [Fact]
        public void TheNewestClientIsLeftAsItIs()
        {
            // An equal version means no update. Nothing is downloaded, so no client folder
            // appears.
            new Xmlhelper().SetXmlNode("Version", "2.0.0");
            string reason = null;

            Assert.False(new UpdateHelper().UpdateClient(ref reason));

            Assert.False(Directory.Exists(client));
        }
    }
}
