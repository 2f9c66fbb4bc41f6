namespace galtaVia.Constants
{
    public class SettingConst
    {
        /// <summary>
        /// 예측 표시 설정
        /// </summary>
        /// <remarks>해당 값이 True 이면 단일처방을 표시한다</remarks>
        public static string PredictViewKey(bool isSingle)
        {
            // Examples: true gives "PredictViewKey_Single" and false gives "PredictViewKey_Multi".
            return $"PredictViewKey_{(isSingle ? "Single" : "Multi")}";
        }
    }
}
