/*
 * Looks up the SugaMyung text for a given code.
 */
namespace galtaVia.Repositories
{
    public interface ISugaRepository
    {
        string GetSugaMyung(string code);
    }
}
