/*
 * Data access for bz_et_bzzd_hl keyed on bzzdmxid and yhid. The list query always includes yhid
 * alongside the caller's filter, and writes execute immediately.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 诊断管控目标: bz_et_bzzd_hl
    /// </summary>
    public static class bBzetbzzdhl
    {
        /// <summary>
        /// Built fresh from DbHelper._ET each time it is read.
        /// </summary>
        private static string Table => DbHelper._ET + ".dbo.bz_et_bzzd_hl";

        public static bz_et_bzzd_hl GetModel(string bzzdmxid, string yhid) => ModelSql.GetModel<bz_et_bzzd_hl>(Table, new { bzzdmxid, yhid });
        public static List<bz_et_bzzd_hl> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<bz_et_bzzd_hl>(Table, new { yhid }, filter);
        public static int Add(bz_et_bzzd_hl model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        public static int Update(bz_et_bzzd_hl model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "bzzdmxid", "yhid"));
        /// <summary>
        /// Delete needs both key values and passes them together to DeleteSql.
        /// </summary>
        public static int Delete(string bzzdmxid, string yhid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { bzzdmxid, yhid }));
    }
}
