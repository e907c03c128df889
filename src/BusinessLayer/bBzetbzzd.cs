/*
 * Read-only lookup of bz_et_bzzd rows belonging to one yhid, with the caller's filter string
 * handed straight to ModelSql.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 标准诊断: bz_et_bzzd
    /// </summary>
    public static class bBzetbzzd
    {
        private static string Table => DbHelper._ET + ".dbo.bz_et_bzzd";

        public static List<bz_et_bzzd> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<bz_et_bzzd>(Table, new { yhid }, filter);
    }
}
