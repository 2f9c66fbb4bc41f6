/*
 * Response type of the like-count upsert; it declares no members.
 */
namespace galtaVia.API.Dtos
{
    public class SkLikeCountResponse
    {
    }
}
