// Stand-in for the REST helper of ConvenientLib, a library that can't be had here.
// RESTAPI_BASE_URL, when set, replaces the scheme, host and port of every URL (the path stays).
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace ConvenientLib.APIs
{
    public static class RestAPI
    {
        // WebRequestHandler wraps a TLS failure as HttpRequestException -> WebException (SecureChannelFailure).
        static readonly HttpClient Client = new HttpClient(new WebRequestHandler());

        public static async Task<T> PostAsync<T>(string url, object body, Dictionary<string, string> headers = null)
        {
            var baseUrl = Environment.GetEnvironmentVariable("RESTAPI_BASE_URL");
            if (!string.IsNullOrEmpty(baseUrl))
            {
                url = new Uri(new Uri(baseUrl), new Uri(url).PathAndQuery).ToString();
            }

            var request = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"),
            };
            foreach (var header in headers ?? new Dictionary<string, string>())
            {
                request.Headers.Add(header.Key, header.Value);
            }

            using (var response = await Client.SendAsync(request))
            {
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
