/*
 * Read-only list of dm_qsz_zdsm rows for one yhid, narrowed by the caller's filter string.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 签字诊断说明: dm_qsz_zdsm
    /// </summary>
    public static class bDmqszzdsm
    {
        private static string Table => DbHelper._ET + ".dbo.dm_qsz_zdsm";

        public static List<dm_qsz_zdsm> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<dm_qsz_zdsm>(Table, new { yhid }, filter);
    }
}
