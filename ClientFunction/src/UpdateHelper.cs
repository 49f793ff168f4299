using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using DataModels;

namespace PSClient_final
{
    /// <summary>
    /// Keeps the client up to date from the server; runs in the updater, whose folder lies beside
    /// the client's.
    /// </summary>
    public class UpdateHelper
    {
        private const string ClientProcess = "FennotixClient";

        /// <summary>
        /// When the server has a newer client: downloads it to Client.zip, unpacks it into
        /// Client111, stops the running client, copies the new files over ..\Client and keeps the
        /// new version in software.xml. True when updated; reason carries what went wrong without
        /// stopping the update. False when nothing is newer or the update could not be done.
        /// </summary>
        public bool UpdateClient(ref string reason)
        {
            reason = "";
            Xmlhelper xmlhelper = new Xmlhelper();
            string orgid = "", pcid = "", URL = "";
            xmlhelper.ReadSoftware(ref orgid, ref pcid, ref URL);
            string version = xmlhelper.GetXmlNode("Version");
            string unpacked = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Client111");
            string client = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Client");
            try
            {
                var result = new RequestHelper().ConnectServer<Result<UpdateInfo>>("update/checkUpdate", typeof(ReadyDTO), typeof(Result<UpdateInfo>), URL,
                    new object[] { version, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pcid, orgid });
                if (result.data == null || function.CompareVersion(result.data.Version, version) <= 0)
                {
                    return false;
                }
                // the same relative path that the updater's window deletes
                using (WebClient web = new WebClient())
                {
                    web.DownloadFile(result.data.DownloadUri, "Client.zip");
                }
                ZipFile.ExtractToDirectory("Client.zip", unpacked);
                version = result.data.Version;
            }
            catch (Exception ex)
            {
                reason = ex.Message;
                return false;
            }

            foreach (Process process in Process.GetProcessesByName(ClientProcess))
            {
                try
                {
                    process.Kill();
                    process.WaitForExit(10000);
                }
                catch (Exception ex)
                {
                    reason += "Stop client: " + ex.Message + ";";
                }
            }
            foreach (string file in Directory.GetFiles(unpacked, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(client, file.Substring(unpacked.Length).TrimStart(Path.DirectorySeparatorChar));
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target, true);
                }
                catch (Exception ex)
                {
                    reason += "Copy " + target + ": " + ex.Message + ";";
                }
            }
            xmlhelper.SetXmlNode("Version", version);
            return true;
        }
    }
}
