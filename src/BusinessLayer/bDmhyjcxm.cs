/*
 * Read-only list of dm_hyjcxm rows as HyjcxmRecord for a yhid and filter, read from the
 * DbHelper._DM database.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 检查项目: dm_hyjcxm
    /// </summary>
    public static class bDmhyjcxm
    {
        private static string Table => DbHelper._DM + ".dbo.dm_hyjcxm";

        public static List<HyjcxmRecord> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<HyjcxmRecord>(Table, new { yhid }, filter);
    }
}
