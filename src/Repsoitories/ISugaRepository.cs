namespace galtaVia.Repsoitories
{
    /// <summary>
    /// Looks up a display name by code.
    /// </summary>
    public interface ISugaRepository
    {
        string GetSugaMyung(string code);
    }
}
