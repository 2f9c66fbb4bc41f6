/*
 * Request body with one disease code, sent as JSON field "ycode".
 */
using Newtonsoft.Json;

namespace galtaVia.API.Dtos
{
    public class PredictDiseaseCountDto
    {
        /// <summary>
        /// 질병코드
        /// </summary>
        [JsonProperty("ycode")]
        public string Ycode { get; set; }
    }
}
