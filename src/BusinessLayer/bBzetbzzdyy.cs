/*
 * Data access for bz_et_bzzd_yy keyed on bzzdmxid and yhid. It fetches one row, lists a user's
 * rows with a filter, and executes inserts, updates and deletes immediately.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 诊断预约项目: bz_et_bzzd_yy
    /// </summary>
    public static class bBzetbzzdyy
    {
        /// <summary>
        /// Expression-bodied, so DbHelper._ET is read again on every call.
        /// </summary>
        private static string Table => DbHelper._ET + ".dbo.bz_et_bzzd_yy";

        public static bz_et_bzzd_yy GetModel(string bzzdmxid, string yhid) => ModelSql.GetModel<bz_et_bzzd_yy>(Table, new { bzzdmxid, yhid });
        public static List<bz_et_bzzd_yy> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<bz_et_bzzd_yy>(Table, new { yhid }, filter);
        public static int Add(bz_et_bzzd_yy model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// bzzdmxid and yhid are named as the update key, matching the lookup.
        /// </summary>
        public static int Update(bz_et_bzzd_yy model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "bzzdmxid", "yhid"));
        public static int Delete(string bzzdmxid, string yhid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { bzzdmxid, yhid }));
    }
}
