using System.Collections.Generic;

namespace galtaVia.Features.PredictDisease
{
    /// <summary>
    /// A predicted disease with its name; Probability is a percentage.
    /// </summary>
    public class SkData
    {
        public string Disease { get; set; }

        public string DiseaseName { get; set; }

        public double Probability { get; set; }
    }

    public class SkCountData
    {
        public string Disease { get; set; }

        public string DiseaseName { get; set; }

        public int Count { get; set; }
    }

    /// <summary>
    /// The diseases predicted for one drug.
    /// </summary>
    public class SkDataResult
    {
        public string YCode { get; set; }

        public string YName { get; set; }

        public IEnumerable<SkData> SkDatas { get; set; }
    }
}
