/*
 * Data access for dm_jtet_bjzd keyed on yhid and an integer sjid. Writes run at once through
 * DbHelper.ExecuteSql.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 记录项目: dm_jtet_bjzd
    /// </summary>
    public static class bDmjtetbjzd
    {
        private static string Table => DbHelper._ET + ".dbo.dm_jtet_bjzd";

        /// <summary>
        /// sjid is an int here, unlike the string sjid keys of other tables.
        /// </summary>
        public static dm_jtet_bjzd GetModel(string yhid, int sjid) => ModelSql.GetModel<dm_jtet_bjzd>(Table, new { yhid, sjid });
        public static List<dm_jtet_bjzd> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<dm_jtet_bjzd>(Table, new { yhid }, filter);
        public static int Add(dm_jtet_bjzd model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// yhid and sjid are named as the update key.
        /// </summary>
        public static int Update(dm_jtet_bjzd model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "yhid", "sjid"));
        public static int Delete(string yhid, int sjid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { yhid, sjid }));
    }
}
