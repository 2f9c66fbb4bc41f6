/*
 * Fetches ya_myung for a code from the latest yakga row whose ya_ymd is on or before today,
 * formatted as yyyyMMdd.
 */
using pelnodexModCommon;

namespace galtaVia.Repositories
{
    public class YakgaRepository : IYakgaRepository
    {
        public string GetYakgaMyung(string code)
        {
            var sql = @"
SELECT ya_myung FROM
yakga
WHERE ya_code = @code
AND ya_ymd <= DATE_FORMAT(NOW(), '%Y%m%d')
ORDER BY ya_ymd DESC
LIMIT 1";

            return modCommon.DpQueryFirst<string>(modCommon.myCon, sql, new { code = code },"cs2002");
        }
    }
}
