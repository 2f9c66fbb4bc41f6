/*
 * Disease prediction response: each disease with a double probability, in a list that starts
 * empty.
 */
using System.Collections.Generic;

namespace galtaVia.API.Dtos
{
    public class PredictDiseaseResponse
    {
        public List<PredictDiseaseResult> Result { get; set; } = new List<PredictDiseaseResult>();
    }

    public class PredictDiseaseResult
    {
        public string Disease { get; set; }

        public double Probability { get; set; }
    }
}
