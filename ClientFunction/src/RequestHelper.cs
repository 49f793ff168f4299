using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace PSClient_final
{
    /// <summary>
    /// Requests to the server: a DTO built from positional arguments, POSTed as JSON to URL + api.
    /// </summary>
    public class RequestHelper
    {
        /// <summary>
        /// Builds a dtoType through the constructor that fits args by position, posts it and reads
        /// the reply as T; resultType is not read, T decides. An argument list that fits no
        /// constructor throws before anything is sent.
        /// </summary>
        public T ConnectServer<T>(string api, Type dtoType, Type resultType, string URL, object[] args)
        {
            object dto = Activator.CreateInstance(dtoType, args);
            return JsonConvert.DeserializeObject<T>(Post(URL + api, JsonConvert.SerializeObject(dto)));
        }

        /// <summary>
        /// The token request (jwt/getJwt), in the same call form as ConnectServer.
        /// </summary>
        public T Getjwt<T>(string api, Type dtoType, Type resultType, string URL, object[] args)
        {
            return ConnectServer<T>(api, dtoType, resultType, URL, args);
        }

        private static string Post(string url, string json)
        {
            byte[] body = Encoding.UTF8.GetBytes(json);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
