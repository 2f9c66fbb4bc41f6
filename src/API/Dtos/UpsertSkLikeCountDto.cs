/*
 * Like-count upsert body: entries under "datas", each pairing a ycode with an skcode and a like
 * flag; both codes default to empty strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace galtaVia.API.Dtos
{
    public class UpsertSkLikeCountDto
    {
        [JsonProperty(PropertyName = "datas")]
        public List<UpsertSkLikeCountData> Datas { get; set; }
    }

    public class UpsertSkLikeCountData
    {
        [JsonProperty(PropertyName = "ycode")]
        public string YCode { get; set; } = "";

        [JsonProperty(PropertyName = "skcode")]
        public string SkCode { get; set; } = "";

        [JsonProperty(PropertyName = "like")]
        public bool Like { get; set; }
    }
}
