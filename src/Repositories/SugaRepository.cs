/*
 * Fetches su_kormyung for a code from the most recent su_ymd on or before today's yyyyMMdd date,
 * so later-dated rows are ignored.
 */
using pelnodexModCommon;

namespace galtaVia.Repositories
{
    public class SugaRepository : ISugaRepository
    {
        public string GetSugaMyung(string code)
        {
            var sql = @"
SELECT su_kormyung FROM
suga
WHERE su_code = @code
AND su_ymd <= DATE_FORMAT(NOW(), '%Y%m%d')
ORDER BY su_ymd DESC
LIMIT 1";

            return modCommon.DpQueryFirst<string>(modCommon.myCon, sql, new { code = code },"cs2002");
        }
    }
}
