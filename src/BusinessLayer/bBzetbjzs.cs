/*
 * Thin data access for bz_et_bjzs, addressed by bjzsid plus yhid. Each method builds its SQL with
 * ModelSql, and the writes run it at once through DbHelper.ExecuteSql and return its integer
 * result.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 标准检测（年龄段）: bz_et_bjzs
    /// </summary>
    public static class bBzetbjzs
    {
        /// <summary>
        /// Recomputed on each access, so it always uses the current DbHelper._ET database name.
        /// </summary>
        private static string Table => DbHelper._ET + ".dbo.bz_et_bjzs";

        public static bz_et_bjzs GetModel(string bjzsid, string yhid) => ModelSql.GetModel<bz_et_bjzs>(Table, new { bjzsid, yhid });
        public static List<bz_et_bjzs> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<bz_et_bjzs>(Table, new { yhid }, filter);
        public static int Add(bz_et_bjzs model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        /// <summary>
        /// UpdateSql gets the same bjzsid and yhid columns that GetModel and Delete take.
        /// </summary>
        public static int Update(bz_et_bjzs model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "bjzsid", "yhid"));
        public static int Delete(string bjzsid, string yhid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { bjzsid, yhid }));
    }
}
