/*
 * Data access for dm_yyfx_yhdy rows as UserMapping, keyed by yhid and sjid, with immediate writes
 * through DbHelper.ExecuteSql.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 用户定义: dm_yyfx_yhdy
    /// </summary>
    public static class bDmyyfxyhdy
    {
        private static string Table => DbHelper._ET + ".dbo.dm_yyfx_yhdy";

        public static UserMapping GetModel(string yhid, string sjid) => ModelSql.GetModel<UserMapping>(Table, new { yhid, sjid });
        /// <summary>
        /// The list always carries yhid as a condition alongside filter.
        /// </summary>
        public static List<UserMapping> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<UserMapping>(Table, new { yhid }, filter);
        public static int Add(UserMapping model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// yhid and sjid are passed as the update key.
        /// </summary>
        public static int Update(UserMapping model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "yhid", "sjid"));
        public static int Delete(string yhid, string sjid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { yhid, sjid }));
    }
}
