/*
 * IsClick is true only when the Yoyangno of modCommon.WKSREC[1] exactly matches one of nine fixed
 * codes, and the list is rebuilt on every read.
 */
using System.Collections.Generic;
using pelnodexModCommon;

namespace galtaVia.Shared.Utils
{
    public class ClickUtil
    {
        public static bool IsClick
        {
            get
            {
                var clinicCodes = new List<string>
                {
                    "10021111","10170068","10970068","20000280","20000281",
                    "99100001","99280001","99290001","99999999"
                };

                return clinicCodes.Contains(modCommon.WKSREC[1].Yoyangno);
            }
        }
    }
}
