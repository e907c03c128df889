/*
 * Data access for sj_jtet_bj keyed by four string values: yhid, bjid, nf and jj. Every write runs
 * immediately through DbHelper.ExecuteSql.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 班级基本信息: sj_jtet_bj
    /// </summary>
    public static class bSjjtetbj
    {
        private static string Table => DbHelper._ET + ".dbo.sj_jtet_bj";

        public static sj_jtet_bj GetModel(string yhid, string bjid, string nf, string jj) => ModelSql.GetModel<sj_jtet_bj>(Table, new { yhid, bjid, nf, jj });
        public static List<sj_jtet_bj> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<sj_jtet_bj>(Table, new { yhid }, filter);
        public static int Add(sj_jtet_bj model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// Update names all four key columns, the same set that GetModel and Delete take.
        /// </summary>
        public static int Update(sj_jtet_bj model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "yhid", "bjid", "nf", "jj"));
        public static int Delete(string yhid, string bjid, string nf, string jj) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { yhid, bjid, nf, jj }));
    }
}
