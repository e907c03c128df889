/*
 * Reads and writes bz_et_bzzd_dz rows keyed by bzzdmxid and yhid. Writes run immediately through
 * DbHelper.ExecuteSql and return its integer result.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 诊断定值: bz_et_bzzd_dz
    /// </summary>
    public static class bBzetbzzddz
    {
        private static string Table => DbHelper._ET + ".dbo.bz_et_bzzd_dz";

        public static bz_et_bzzd_dz GetModel(string bzzdmxid, string yhid) => ModelSql.GetModel<bz_et_bzzd_dz>(Table, new { bzzdmxid, yhid });
        public static List<bz_et_bzzd_dz> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<bz_et_bzzd_dz>(Table, new { yhid }, filter);
        public static int Add(bz_et_bzzd_dz model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// UpdateSql is given the same bzzdmxid and yhid columns that GetModel and Delete use, so
        /// all three address the same row.
        /// </summary>
        public static int Update(bz_et_bzzd_dz model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "bzzdmxid", "yhid"));
        public static int Delete(string bzzdmxid, string yhid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { bzzdmxid, yhid }));
    }
}
