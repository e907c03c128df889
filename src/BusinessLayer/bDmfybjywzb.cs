/*
 * Read-only list of dm_fybj_ywzb rows for a yhid and filter. The table lives in the DbHelper._DM
 * database, not the _ET database used by most tables here.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 业务指标: dm_fybj_ywzb
    /// </summary>
    public static class bDmfybjywzb
    {
        private static string Table => DbHelper._DM + ".dbo.dm_fybj_ywzb";

        public static List<dm_fybj_ywzb> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<dm_fybj_ywzb>(Table, new { yhid }, filter);
    }
}
