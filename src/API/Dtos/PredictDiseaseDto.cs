/*
 * Request body listing several disease codes, serialized as the JSON array "ycodes".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace galtaVia.API.Dtos
{
    public class PredictDiseaseDto
    {
        /// <summary>
        /// 질병코드
        /// </summary>
        [JsonProperty("ycodes")]
        public List<string> Ycodes { get; set; }
    }
}
