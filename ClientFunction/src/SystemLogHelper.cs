using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using DataModels;

namespace PSClient_final
{
    /// <summary>
    /// Uploads the Windows System event log: an XML file of the recent entries goes to the OSS
    /// bucket named by an upload token, then the upload is reported to the server.
    /// </summary>
    public class SystemLogHelper
    {
        /// <summary>
        /// Caps the upload at the newest 200 System entries.
        /// </summary>
        private const int RecentEntries = 200;

        public Result<object> SendLog(string orgid, string pcid, string URL)
        {
            RequestHelper request = new RequestHelper();
            // The name carries the time only to the second, so two sends for one pcid within the
            // same second share a file.
            string file = Path.Combine(Path.GetTempPath(), "SystemLog_" + pcid + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml");
            try
            {
                WriteLog(file);
                // The arguments reach the GetTokenDTO constructor by position: time, pcid, file
                // type, then a fresh GUID.
                var token = request.ConnectServer<Result<TokenVO>>("file/getToken", typeof(GetTokenDTO), typeof(Result<TokenVO>), URL,
                    new object[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pcid, "xml", Guid.NewGuid().ToString() });
                string key = "systemlog/" + pcid + "/" + Path.GetFileName(file);
                string fileMark;
                string fileUrl = Upload(token.data, key, File.ReadAllBytes(file), out fileMark);
                // These are also positional, for UploadDTO: ETag, type, file URL, time, pcid.
                return request.ConnectServer<Result<object>>("file/uploadFile", typeof(UploadDTO), typeof(Result<object>), URL,
                    new object[] { fileMark, "xml", fileUrl, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pcid });
            }
            finally
            {
                // The temp file is deleted whether the upload succeeded or threw. File.Delete does
                // not throw for a missing file.
                File.Delete(file);
            }
        }

        private static void WriteLog(string file)
        {
            using (EventLog log = new EventLog("System"))
            using (XmlWriter writer = XmlWriter.Create(file, new XmlWriterSettings { Indent = true }))
            {
                EventLogEntryCollection entries = log.Entries;
                writer.WriteStartElement("SystemLog");
                // Entries run oldest first, so this takes the last ones. With 1500 entries it
                // reads indices 1300 to 1499; with 50 it reads all of them.
                for (int i = Math.Max(0, entries.Count - RecentEntries); i < entries.Count; i++)
                {
                    EventLogEntry entry = entries[i];
                    writer.WriteStartElement("Entry");
                    writer.WriteAttributeString("time", entry.TimeGenerated.ToString("yyyy-MM-dd HH:mm:ss"));
                    writer.WriteAttributeString("type", entry.EntryType.ToString());
                    writer.WriteAttributeString("source", entry.Source);
                    writer.WriteAttributeString("eventId", entry.InstanceId.ToString());
                    writer.WriteString(entry.Message);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// PUTs the file into the bucket with the token's temporary credentials (OSS header
        /// signature); returns the file's URL, and its ETag as fileMark.
        /// </summary>
        private static string Upload(TokenVO token, string key, byte[] content, out string fileMark)
        {
            Credentials credentials = token.assumeRoleResponse.credentials;
            Uri endPoint = new Uri(token.endPoint.Contains("://") ? token.endPoint : "http://" + token.endPoint);
            // an endpoint given as an IP address takes the bucket in the path, a host name before it
            string url = Uri.CheckHostName(endPoint.Host) == UriHostNameType.Dns
                ? endPoint.Scheme + "://" + token.bucket + "." + endPoint.Authority + "/" + key
                : endPoint.Scheme + "://" + endPoint.Authority + "/" + token.bucket + "/" + key;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "PUT";
            request.ContentType = "text/xml";
            request.ContentLength = content.Length;
            DateTime now = DateTime.UtcNow;
            request.Date = now;
            // The signed date must be the same text as the Date header. "r" gives the RFC 1123
            // form in GMT.
            string date = now.ToString("r", CultureInfo.InvariantCulture);
            request.Headers["x-oss-security-token"] = credentials.securityToken;
            // The order is verb, empty Content-MD5, Content-Type, date, the x-oss header, then
            // "/bucket/key". Changing the content type or the headers above without changing this
            // breaks the signature.
            string toSign = "PUT\n\n" + request.ContentType + "\n" + date + "\n"
                + "x-oss-security-token:" + credentials.securityToken + "\n/" + token.bucket + "/" + key;
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(credentials.accessKeySecret)))
            {
                request.Headers[HttpRequestHeader.Authorization] = "OSS " + credentials.accessKeyId + ":"
                    + Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(toSign)));
            }
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(content, 0, content.Length);
            }
            using (WebResponse response = request.GetResponse())
            {
                // A reply without an ETag gives an empty fileMark.
                fileMark = (response.Headers["ETag"] ?? "").Trim('"');
            }
            return url;
        }
    }
}
