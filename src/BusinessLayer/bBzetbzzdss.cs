/*
 * Reads and writes bz_et_bzzd_ss rows addressed by bzzdmxid and yhid. Every write goes straight to
 * DbHelper.ExecuteSql, and the list is scoped to one yhid.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 诊断复查: bz_et_bzzd_ss
    /// </summary>
    public static class bBzetbzzdss
    {
        /// <summary>
        /// Expression-bodied, so DbHelper._ET is read again on every call.
        /// </summary>
        private static string Table => DbHelper._ET + ".dbo.bz_et_bzzd_ss";

        public static bz_et_bzzd_ss GetModel(string bzzdmxid, string yhid) => ModelSql.GetModel<bz_et_bzzd_ss>(Table, new { bzzdmxid, yhid });
        public static List<bz_et_bzzd_ss> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<bz_et_bzzd_ss>(Table, new { yhid }, filter);
        public static int Add(bz_et_bzzd_ss model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// Update uses the same two key columns as GetModel and Delete.
        /// </summary>
        public static int Update(bz_et_bzzd_ss model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "bzzdmxid", "yhid"));
        public static int Delete(string bzzdmxid, string yhid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { bzzdmxid, yhid }));
    }
}
