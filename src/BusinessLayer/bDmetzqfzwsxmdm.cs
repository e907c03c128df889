/*
 * Read-only: returns dm_etzqfz_wsxmdm rows for one yhid, further limited by the caller's filter
 * string. No single-row lookup or write exists.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 项目代码: dm_etzqfz_wsxmdm
    /// </summary>
    public static class bDmetzqfzwsxmdm
    {
        private static string Table => DbHelper._ET + ".dbo.dm_etzqfz_wsxmdm";

        public static List<dm_etzqfz_wsxmdm> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<dm_etzqfz_wsxmdm>(Table, new { yhid }, filter);
    }
}
