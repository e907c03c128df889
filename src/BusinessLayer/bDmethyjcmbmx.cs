/*
 * Access to dm_et_hyjc_mbmx rows keyed by yhid and sjid. Inserts exist only as AddSql, which
 * returns an unexecuted CommandInfo. Updates come both ways: Update runs them now, while UpdateSql
 * returns them for the caller to execute.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 项目模板明细: dm_et_hyjc_mbmx
    /// </summary>
    public static class bDmethyjcmbmx
    {
        private static string Table => DbHelper._ET + ".dbo.dm_et_hyjc_mbmx";

        public static HyjcmbmxRecord GetModel(string yhid, string sjid) => ModelSql.GetModel<HyjcmbmxRecord>(Table, new { yhid, sjid });
        public static List<HyjcmbmxRecord> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<HyjcmbmxRecord>(Table, new { yhid }, filter);
        public static CommandInfo AddSql(HyjcmbmxRecord model) => ModelSql.AddSql(Table, model);
        public static int Update(HyjcmbmxRecord model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "yhid", "sjid"));
        /// <summary>
        /// Builds the same command that Update runs, without executing it.
        /// </summary>
        public static CommandInfo UpdateSql(HyjcmbmxRecord model) => ModelSql.UpdateSql(Table, model, "yhid", "sjid");
        public static int Delete(string yhid, string sjid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { yhid, sjid }));
    }
}
