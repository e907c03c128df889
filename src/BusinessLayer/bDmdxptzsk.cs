/*
 * Data access for dm_dxpt_zsk keyed on sjid and yhid, with immediate writes through
 * DbHelper.ExecuteSql and a filtered list scoped to yhid.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 短信平台知识库: dm_dxpt_zsk
    /// </summary>
    public static class bDmdxptzsk
    {
        /// <summary>
        /// Resolved from DbHelper._ET on every access.
        /// </summary>
        private static string Table => DbHelper._ET + ".dbo.dm_dxpt_zsk";

        public static dm_dxpt_zsk GetModel(string sjid, string yhid) => ModelSql.GetModel<dm_dxpt_zsk>(Table, new { sjid, yhid });
        public static List<dm_dxpt_zsk> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<dm_dxpt_zsk>(Table, new { yhid }, filter);
        public static int Add(dm_dxpt_zsk model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// Matches on sjid and yhid, the same pair that GetModel and Delete take.
        /// </summary>
        public static int Update(dm_dxpt_zsk model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "sjid", "yhid"));
        public static int Delete(string sjid, string yhid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { sjid, yhid }));
    }
}
