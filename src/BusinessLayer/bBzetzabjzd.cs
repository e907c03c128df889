/*
 * Access to bz_et_za_bjzd rows as BjzdRecord, keyed by bzzdid and yhid. Add, Update and Delete run
 * at once. DeleteSql instead returns the CommandInfo without running it, so a caller can collect
 * it with other commands.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 体检标准值模板: bz_et_za_bjzd
    /// </summary>
    public static class bBzetzabjzd
    {
        private static string Table => DbHelper._ET + ".dbo.bz_et_za_bjzd";

        public static BjzdRecord GetModel(string bzzdid, string yhid) => ModelSql.GetModel<BjzdRecord>(Table, new { bzzdid, yhid });
        public static List<BjzdRecord> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<BjzdRecord>(Table, new { yhid }, filter);
        public static int Add(BjzdRecord model) => DbHelper.ExecuteSql(ModelSql.AddSql(Table, model));
        public static int Update(BjzdRecord model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "bzzdid", "yhid"));
        public static int Delete(string bzzdid, string yhid) => DbHelper.ExecuteSql(ModelSql.DeleteSql(Table, new { bzzdid, yhid }));
        /// <summary>
        /// Takes its key values from the model, so only the bzzdid and yhid of the record passed in
        /// matter.
        /// </summary>
        public static CommandInfo DeleteSql(BjzdRecord model) => ModelSql.DeleteSql(Table, new { model.bzzdid, model.yhid });
    }
}
