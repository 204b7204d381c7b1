/*
 * Sends a JSON body as an HTTP POST to the transmission RPC path on the router address from
 * settings, using the stored login and password. The request starts inside the constructor. The
 * returned task is not awaited, so the constructor returns before the request completes. Dispose
 * does nothing.
 */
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
                // The endpoint's string form supplies both host and port to the URL built below.
                IPEndPoint router = Statics.SettingsValues.RouterAddress.AsIpEndPoint();
                HttpClientHandler handler = new HttpClientHandler()
                {
                    Credentials = new NetworkCredential(Statics.SettingsValues.Login, Statics.SettingsValues.Password),
                    PreAuthenticate = true,
                    AllowAutoRedirect = true
                };

                HttpClient client = new HttpClient(handler);
                var content = new StringContent(json);
                content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json; charset=UTF-8");

                client.PostAsync($"http://{router}/transmission/rpc", content);

            }
            catch (Exception ex)
            {
                // Only exceptions thrown while building and starting the request reach this catch.
                Statics.Log($"ERROR on Request ->{ ex}");
            }


        }


        public void Dispose()
        {
        }
    }


}
