/*
 * Read-only: returns dm_etzqfz_wspfff rows for one yhid, further limited by the caller's filter
 * string. No single-row lookup or write exists.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 评分方法: dm_etzqfz_wspfff
    /// </summary>
    public static class bDmetzqfzwspfff
    {
        private static string Table => DbHelper._ET + ".dbo.dm_etzqfz_wspfff";

        public static List<dm_etzqfz_wspfff> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<dm_etzqfz_wspfff>(Table, new { yhid }, filter);
    }
}
