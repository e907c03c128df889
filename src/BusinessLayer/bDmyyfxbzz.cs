/*
 * Access to dm_yyfx_bzz rows keyed by four values: yhid, an integer bzzid, lb and dwid. Inserts
 * and updates come back as CommandInfo for the caller to run; only Delete executes immediately.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 标准值: dm_yyfx_bzz
    /// </summary>
    public static class bDmyyfxbzz
    {
        private static string Table => DbHelper._ET + ".dbo.dm_yyfx_bzz";

        public static StandardEntry GetModel(string yhid, int bzzid, string lb, string dwid) => ModelSql.GetModel<StandardEntry>(Table, new { yhid, bzzid, lb, dwid });
        public static List<StandardEntry> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<StandardEntry>(Table, new { yhid }, filter);
        public static CommandInfo AddSql(StandardEntry model) => ModelSql.AddSql(Table, model);
        /// <summary>
        /// The four key column names given here are the same four that GetModel and Delete take.
        /// </summary>
        public static CommandInfo UpdateSql(StandardEntry model) => ModelSql.UpdateSql(Table, model, "yhid", "bzzid", "lb", "dwid");
        public static int Delete(string yhid, int bzzid, string lb, string dwid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { yhid, bzzid, lb, dwid }));
    }
}
