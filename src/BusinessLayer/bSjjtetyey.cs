/*
 * Data access for sj_jtet_yey keyed by yhid and yeyid, with immediate writes and a filtered list
 * scoped to yhid.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 托儿所（养儿院）信息: sj_jtet_yey
    /// </summary>
    public static class bSjjtetyey
    {
        private static string Table => DbHelper._ET + ".dbo.sj_jtet_yey";

        public static sj_jtet_yey GetModel(string yhid, string yeyid) => ModelSql.GetModel<sj_jtet_yey>(Table, new { yhid, yeyid });
        public static List<sj_jtet_yey> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<sj_jtet_yey>(Table, new { yhid }, filter);
        public static int Add(sj_jtet_yey model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// Uses yhid and yeyid as the update key, matching GetModel and Delete.
        /// </summary>
        public static int Update(sj_jtet_yey model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "yhid", "yeyid"));
        public static int Delete(string yhid, string yeyid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { yhid, yeyid }));
    }
}
