/*
 * Reads one dm_etbj_tjyyb row as a TjyyRecord by sjid and yhid and saves edits back immediately.
 * There is no insert, delete or list here.
 */
using db;
using JDBGeneral;

namespace BusinessLayer
{
    /// <summary>
    /// 调价原因设置（预约提示）: dm_etbj_tjyyb
    /// </summary>
    public static class bDmetbjtjyyb
    {
        private static string Table => DbHelper._ET + ".dbo.dm_etbj_tjyyb";

        public static TjyyRecord GetModel(string sjid, string yhid) => ModelSql.GetModel<TjyyRecord>(Table, new { sjid, yhid });
        public static int Update(TjyyRecord model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "sjid", "yhid"));
    }
}
