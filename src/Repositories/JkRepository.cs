/*
 * Returns jk_kormyung for a code from the row with the latest jk_ymd not after today, compared
 * against today as a yyyyMMdd string.
 */
using pelnodexModCommon;

namespace galtaVia.Repositories
{
    public class JkRepository : IJkRepository
    {
        public string GetJkMyung(string code)
        {
            var sql = @"
SELECT jk_kormyung
FROM jk
WHERE jk_code = @code
AND jk_ymd <= DATE_FORMAT(NOW(), '%Y%m%d')
ORDER BY jk_ymd DESC 
LIMIT 1";

            return modCommon.DpQueryFirst<string>(modCommon.myCon, sql, new { code = code }, "cs2002");
        }
    }
}
