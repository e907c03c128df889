/*
 * Reads and writes single dm_yyfx_swbm rows keyed by yhid and swid, executing each write at once.
 * There is no list query.
 */
using db;
using JDBGeneral;

namespace BusinessLayer
{
    /// <summary>
    /// 食物编码: dm_yyfx_swbm
    /// </summary>
    public static class bDmyyfxswbm
    {
        private static string Table => DbHelper._ET + ".dbo.dm_yyfx_swbm";

        public static dm_yyfx_swbm GetModel(string yhid, string swid) => ModelSql.GetModel<dm_yyfx_swbm>(Table, new { yhid, swid });
        public static int Add(dm_yyfx_swbm model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// Updates by yhid and swid, the same pair used for lookup and delete.
        /// </summary>
        public static int Update(dm_yyfx_swbm model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "yhid", "swid"));
        public static int Delete(string yhid, string swid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { yhid, swid }));
    }
}
