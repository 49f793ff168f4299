using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Xml;
using PSClient_final;
using Xunit;

namespace Tests
{
    [Collection("server")]
    public class SystemLogHelperTests
    {
        private readonly ServerFixture server;

        public SystemLogHelperTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void TheLogFileIsKeptUnderTheReportedUrlAndTheReplyComesBack()
        {
            // Mono keeps event logs in a local store that this variable names
            string store = Path.Combine(Path.GetTempPath(), "eventlog-" + Guid.NewGuid().ToString("N"));
            // This must be set before the first EventLog call. The finally block clears it so
            // later code uses the default store.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + store);
            try
            {
                // A source must be registered before writing to it. The fresh store means it is
                // never already there.
                EventLog.CreateEventSource("DiskCheck", "System");
                EventLog.WriteEntry("DiskCheck", "The disk D: has a bad block.", EventLogEntryType.Error);

                var result = new SystemLogHelper().SendLog("ORG0001", "PC-LOG-1", server.URL);

                // "2004001" is the reply code for an uploaded log, and data is the URL of the
                // stored file.
                Assert.Equal("2004001", result.code);
                string fileUrl = (string)result.data;
                Assert.StartsWith(server.URL, fileUrl);
                XmlDocument log = new XmlDocument();
                log.LoadXml(new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(fileUrl));
                // The entry is found by source, so other entries in the log do not matter.
                XmlElement entry = (XmlElement)log.SelectSingleNode("/SystemLog/Entry[@source='DiskCheck']");
                Assert.Equal("The disk D: has a bad block.", entry.InnerText);
                Assert.Equal("Error", entry.GetAttribute("type"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
                Directory.Delete(store, true);
            }
        }
    }
}
