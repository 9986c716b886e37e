// Stand-in for part of ObdeNix.Common, the maker's shared library, which this repository
// does not have: only the members that ObdeNix.LicenseKey.Activation calls.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ObdeNix.Common.Base;

namespace ObdeNix.Common.Controllers
{
    public static class HttpController
    {
        private static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        // POST body dạng JSON; máy chủ trả về {"Result": <RESULT_ENUM>}.
        // Không kết nối được hay câu trả lời lạ thì trả về FAIL, không ném lỗi.
        public static async Task<RESULT_ENUM> SendPostRequest(string url, object body)
        {
            try
            {
                StringContent content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                using (HttpResponseMessage response = await _client.PostAsync(url, content).ConfigureAwait(false))
                {
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode) return RESULT_ENUM.FAIL;
                    return JsonConvert.DeserializeAnonymousType(text, new { Result = RESULT_ENUM.FAIL }).Result;
                }
            }
            catch (Exception)
            {
                return RESULT_ENUM.FAIL;
            }
        }
    }
}
