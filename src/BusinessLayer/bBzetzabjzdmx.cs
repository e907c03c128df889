/*
 * Access to bz_et_za_bjzdmx rows as BjzdmxRecord, keyed by bzzdmxid and yhid. Add, Update and
 * Delete execute immediately. DeleteSql returns an unexecuted CommandInfo that a caller can batch
 * with other commands.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 体检标准值模板明细: bz_et_za_bjzdmx
    /// </summary>
    public static class bBzetzabjzdmx
    {
        private static string Table => DbHelper._ET + ".dbo.bz_et_za_bjzdmx";

        public static BjzdmxRecord GetModel(string bzzdmxid, string yhid) => ModelSql.GetModel<BjzdmxRecord>(Table, new { bzzdmxid, yhid });
        public static List<BjzdmxRecord> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<BjzdmxRecord>(Table, new { yhid }, filter);
        public static int Add(BjzdmxRecord model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        public static int Update(BjzdmxRecord model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "bzzdmxid", "yhid"));
        public static int Delete(string bzzdmxid, string yhid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { bzzdmxid, yhid }));
        /// <summary>
        /// Reads only bzzdmxid and yhid from the model to build the delete condition; the other
        /// fields are ignored.
        /// </summary>
        public static CommandInfo DeleteSql(BjzdmxRecord model) => ModelSql.DeleteSql(Table, new { model.bzzdmxid, model.yhid });
    }
}
