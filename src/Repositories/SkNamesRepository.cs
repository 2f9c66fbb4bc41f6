/*
 * Returns skn_kormyung for a code from its newest row dated no later than today, and rows sharing
 * that date are ordered by skn_ilyun ascending.
 */
using pelnodexModCommon;

namespace galtaVia.Repositories
{
    public class SkNamesRepository : ISkNamesRepository
    {
        public string GetSkMyung(string code)
        {
            var sql = @"
SELECT skn_kormyung
FROM sknames
WHERE skn_code = @code
AND skn_ymd <= DATE_FORMAT(NOW(), '%Y%m%d')
ORDER BY skn_ymd DESC, skn_ilyun
LIMIT 1 ";

            return modCommon.DpQueryFirst<string>(modCommon.myCon, sql, new { code = code },"cs2002");
        }
    }
}
