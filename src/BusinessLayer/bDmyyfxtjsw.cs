/*
 * Data access for dm_yyfx_tjsw rows as ExamItem, keyed by yhid and tjswid, with immediate writes
 * through DbHelper.ExecuteSql.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 体检事务: dm_yyfx_tjsw
    /// </summary>
    public static class bDmyyfxtjsw
    {
        private static string Table => DbHelper._ET + ".dbo.dm_yyfx_tjsw";

        public static ExamItem GetModel(string yhid, string tjswid) => ModelSql.GetModel<ExamItem>(Table, new { yhid, tjswid });
        /// <summary>
        /// The list always carries yhid as a condition alongside filter.
        /// </summary>
        public static List<ExamItem> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<ExamItem>(Table, new { yhid }, filter);
        public static int Add(ExamItem model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// yhid and tjswid are passed as the update key.
        /// </summary>
        public static int Update(ExamItem model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "yhid", "tjswid"));
        public static int Delete(string yhid, string tjswid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { yhid, tjswid }));
    }
}
