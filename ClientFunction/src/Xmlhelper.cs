using System;
using System.IO;
using System.Xml;

namespace PSClient_final
{
    /// <summary>
    /// The settings file software.xml, one folder above the program's own folder.
    /// </summary>
    public class Xmlhelper
    {
        private readonly string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "software.xml");

        public void ReadSoftware(ref string orgid, ref string pcid, ref string URL)
        {
            orgid = GetXmlNode("orgid");
            pcid = GetXmlNode("pcid");
            URL = GetXmlNode("URL");
        }

        /// <summary>
        /// The text of one setting, null when the file has no such node.
        /// </summary>
        public string GetXmlNode(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlElement node = doc.DocumentElement[name];
            return node == null ? null : node.InnerText;
        }

        /// <summary>
        /// The last phone number saved, null when none was.
        /// </summary>
        public string CheckUsedPhone()
        {
            string phone = GetXmlNode("Phone");
            return string.IsNullOrEmpty(phone) ? null : phone;
        }

        public void ChangedPhone(string text)
        {
            SetXmlNode("Phone", text);
        }

        /// <summary>
        /// Saves one setting, adding its node when the file has none.
        /// </summary>
        public void SetXmlNode(string name, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlElement node = doc.DocumentElement[name] ?? (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement(name));
            node.InnerText = value;
            doc.Save(path);
        }

        public void GetSerialInfo(ref string portName, ref int baudRate, ref int dataBits, ref int readTimeout, ref int delaySeconds)
        {
            portName = GetXmlNode("PortName");
            baudRate = Convert.ToInt32(GetXmlNode("BaudRate"));
            dataBits = Convert.ToInt32(GetXmlNode("DataBits"));
            readTimeout = Convert.ToInt32(GetXmlNode("ReadTimeout"));
            delaySeconds = Convert.ToInt32(GetXmlNode("DelaySeconds"));
        }
    }
}
