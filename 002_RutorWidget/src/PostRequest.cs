using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace RutorWidget
{
    public class PostRequest : IDisposable
    {
        #region constr

        public PostRequest(string json)
        {
            Request(json);
        }
        #endregion

        private void Request(string json)
        {

            try
            {
                HttpClientHandler handler = new HttpClientHandler()
                {
                    Credentials = new NetworkCredential("<username>", "<password>"),
                    PreAuthenticate = true,
                    AllowAutoRedirect = true
                };

                HttpClient client = new HttpClient(handler);
                var content = new StringContent(json);
                content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json; charset=UTF-8");

                client.PostAsync("http://203.0.113.10:9091/transmission/rpc", content);

            }
            catch (Exception ex)
            {
                MainActivity.Log($"ERROR on Request ->{ ex}");
            }


        }


        public void Dispose()
        {
        }
    }


}
