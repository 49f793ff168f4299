using PSClient_final;
using Xunit;

namespace Tests
{
    [Collection("server")]
    public class XmlhelperTests
    {
        private readonly ServerFixture server;

        public XmlhelperTests(ServerFixture server)
        {
            this.server = server;
            // This resets the settings so that no phone saved by an earlier test remains.
            server.ResetSettings();
        }

        [Fact]
        public void ThePhoneSavedIsTheOneCheckedNextAndNoneBefore()
        {
            Xmlhelper xmlhelper = new Xmlhelper();
            // With no phone saved, the result is null rather than "".
            Assert.Null(xmlhelper.CheckUsedPhone());

            xmlhelper.ChangedPhone("13912345678");

            // A fresh Xmlhelper reads the file, which shows the phone was written out and not just
            // held in memory.
            Assert.Equal("13912345678", new Xmlhelper().CheckUsedPhone());
        }

        [Fact]
        public void ReadSoftwareAndGetXmlNodeReadTheSettingsFile()
        {
            Xmlhelper xmlhelper = new Xmlhelper();
            string orgid = "", pcid = "", URL = "";

            xmlhelper.ReadSoftware(ref orgid, ref pcid, ref URL);

            // These come from the shipped software.xml, while URL is the one the fixture wrote.
            Assert.Equal("ORG0001", orgid);
            Assert.Equal("PC00000001", pcid);
            Assert.Equal(server.URL, URL);
            Assert.Equal("2", xmlhelper.GetXmlNode("RefreshMainRate"));
            Assert.Equal("1", xmlhelper.GetXmlNode("CheckVersionRate"));
        }
    }
}
