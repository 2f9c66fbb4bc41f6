namespace galtaVia.Features.Controls
{
    /// <summary>
    /// Plain data for one popup row. Selected and UpDownState are set independently, so a row can
    /// carry a vote without being selected.
    /// </summary>
    public class UpDownData
    {
        /// <summary>
        /// 표시명
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 표시설명
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 표시힌트
        /// </summary>
        public string Hint { get; set; }

        /// <summary>
        /// UpDownState
        /// </summary>
        public UpDownState UpDownState { get; set; }

        /// <summary>
        /// 보담에 사용됨
        /// </summary>
        public bool Selected { get; set; }
    }
}
