using db;
using JDBGeneral;
using JGeneral;

namespace BusinessLayer
{
    /// <summary>
    /// 操作员与权限: the operator of a department (dm_xtgl_czy), and the rights an operator holds,
    /// one row per table and action (dm_xtgl_czyqx).
    /// </summary>
    public static class bLoginCzy
    {
        private static string Table => DbHelper._DM + ".dbo.dm_xtgl_czy";
        private static string Rights => DbHelper._DM + ".dbo.dm_xtgl_czyqx";

        /// <summary>
        /// The operator czyid of the department ksid, or null when there is none.
        /// </summary>
        public static loginCzy LoadCzy(string czyid, string ksid) => ModelSql.GetModel<loginCzy>(Table, new { czyid, ksid });

        /// <summary>
        /// True when the operator holds the right action (browse, add, edit, delete) on table;
        /// otherwise false, with code 400 and msg saying why.
        /// </summary>
        public static bool AppCheckOperator(loginCzy czy, string table, string action, ref string code, ref string msg)
        {
            if (czy == null)
            {
                code = StatusCode._400;
                msg = "操作员不存在或登录已失效";
                return false;
            }
            string sql = "select czyid from " + Rights + " where czyid=@czyid and bm=@bm and qx=@qx";
            if (DbHelper.Query(new CommandInfo(sql, new { czyid = czy.czyid, bm = table, qx = action })).Tables[0].Rows.Count == 0)
            {
                code = StatusCode._400;
                msg = "没有权限(" + table + ":" + action + ")";
                return false;
            }
            return true;
        }
    }
}
