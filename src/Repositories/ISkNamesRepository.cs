/*
 * Looks up the SkMyung text for a given code.
 */
namespace galtaVia.Repositories
{
    public interface ISkNamesRepository
    {
        string GetSkMyung(string code);
    }
}
