namespace galtaVia.Repositories
{
    /// <summary>
    /// Looks up a display name by code.
    /// </summary>
    public interface IJkRepository
    {
        /// <summary>
        /// 상병명을 가져오는 로직
        /// </summary>
        string GetJkMyung(string code);
    }
}
