/*
 * Disease-count prediction response: diseases paired with integer counts, in a list that starts
 * empty rather than null.
 */
using System.Collections.Generic;

namespace galtaVia.API.Dtos
{
    public class PredictDiseaseCountResponse
    {
        public List<PredictDiseaseCountResult> Result { get; set; } = new List<PredictDiseaseCountResult>();
    }

    public class PredictDiseaseCountResult
    {
        public string Disease { get; set; }

        public int Count { get; set; }
    }
}
