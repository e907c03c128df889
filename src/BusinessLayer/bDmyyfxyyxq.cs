/*
 * Single-row access to dm_yyfx_yyxq as AgeRange, keyed by yhid and yyxqid, with immediate insert,
 * update and delete and no list query.
 */
using db;
using JDBGeneral;

namespace BusinessLayer
{
    /// <summary>
    /// 营养需求: dm_yyfx_yyxq
    /// </summary>
    public static class bDmyyfxyyxq
    {
        private static string Table => DbHelper._ET + ".dbo.dm_yyfx_yyxq";

        public static AgeRange GetModel(string yhid, string yyxqid) => ModelSql.GetModel<AgeRange>(Table, new { yhid, yyxqid });
        public static int Add(AgeRange model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// Update keys on yhid and yyxqid, like GetModel and Delete.
        /// </summary>
        public static int Update(AgeRange model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "yhid", "yyxqid"));
        public static int Delete(string yhid, string yyxqid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { yhid, yyxqid }));
    }
}
