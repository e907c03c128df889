/*
 * Data access for dm_et_hyjc_mb as HyjcmbRecord. Every method gives the key as yhid first, then
 * mbid, and writes execute at once.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 项目模板: dm_et_hyjc_mb
    /// </summary>
    public static class bDmethyjcmb
    {
        /// <summary>
        /// Resolved from DbHelper._ET on every access.
        /// </summary>
        private static string Table => DbHelper._ET + ".dbo.dm_et_hyjc_mb";

        public static HyjcmbRecord GetModel(string yhid, string mbid) => ModelSql.GetModel<HyjcmbRecord>(Table, new { yhid, mbid });
        public static List<HyjcmbRecord> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<HyjcmbRecord>(Table, new { yhid }, filter);
        public static int Add(HyjcmbRecord model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// UpdateSql receives yhid and mbid as key columns, in the same order as GetModel's
        /// parameters.
        /// </summary>
        public static int Update(HyjcmbRecord model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "yhid", "mbid"));
        public static int Delete(string yhid, string mbid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { yhid, mbid }));
    }
}
