namespace galtaVia.Repositories
{
    /// <summary>
    /// Looks up a display name by code.
    /// </summary>
    public interface IYakgaRepository
    {
        /// <summary>
        /// 약가코드로 약가 명칭을 가져옴
        /// </summary>
        string GetYakgaMyung(string code);
    }
}
