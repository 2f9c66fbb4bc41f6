namespace talveFen.Constants
{
    /// <summary>
    /// The values must stay in step with the URLs written out in PredictDiseaseService, which does
    /// not read these constants.
    /// </summary>
    public static class Paths
    {
        /// <summary>
        /// AI 호출을 위한 BaseUrl
        /// </summary>
        public const string AiBaseUrl = "https://ai.service.example/api";

        /// <summary>
        /// 로그 호출을 위한 BaseUrl
        /// </summary>
        public const string LogBaseUrl = "https://log.service.example/api";
    }
}
