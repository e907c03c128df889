/*
 * Data access for sj_jtet_xj as StudentModel, keyed by yhid and xjid, with immediate writes and a
 * filtered list scoped to yhid.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 学籍基本资料: sj_jtet_xj
    /// </summary>
    public static class bSjjtetxj
    {
        private static string Table => DbHelper._ET + ".dbo.sj_jtet_xj";

        public static StudentModel GetModel(string yhid, string xjid) => ModelSql.GetModel<StudentModel>(Table, new { yhid, xjid });
        public static List<StudentModel> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<StudentModel>(Table, new { yhid }, filter);
        public static int Add(StudentModel model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// Uses yhid and xjid as the update key, matching GetModel and Delete.
        /// </summary>
        public static int Update(StudentModel model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "yhid", "xjid"));
        public static int Delete(string yhid, string xjid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { yhid, xjid }));
    }
}
