namespace talveFen.Constants
{
    /// <summary>
    /// Base URLs of the services that PredictDiseaseService calls.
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
