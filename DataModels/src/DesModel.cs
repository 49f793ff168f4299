/*
 * Groups three strings: data, method and url. The empty constructor leaves them null to be filled
 * through the setters, and the other constructor sets all three.
 */
namespace DataModels
{
    public class DesModel
    {
        public string data { get; set; }

        public string method { get; set; }

        public string url { get; set; }

        public DesModel()
        {

        }

        public DesModel(string data, string method, string url)
        {
            this.data = data;
            this.method = method;
            this.url = url;
        }
    }
}
