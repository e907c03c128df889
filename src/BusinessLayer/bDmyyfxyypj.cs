/*
 * Access to the nutrition rating table dm_yyfx_yypj, keyed by yhid, an integer pjid, lb and dwid.
 * InitYypjData collects AddSql commands to seed the defaults, and UpdateYypj uses GetModel and
 * then Update to switch one row's flag.
 */
using db;
using JDBGeneral;
using System.Collections.Generic;

namespace BusinessLayer
{
    /// <summary>
    /// 营养评价: dm_yyfx_yypj
    /// </summary>
    public static class bDmyyfxyypj
    {
        private static string Table => DbHelper._ET + ".dbo.dm_yyfx_yypj";

        public static dm_yyfx_yypj GetModel(string yhid, int pjid, string lb, string dwid) => ModelSql.GetModel<dm_yyfx_yypj>(Table, new { yhid, pjid, lb, dwid });
        public static List<dm_yyfx_yypj> GetModelFilter(string yhid, string filter) => ModelSql.GetModelFilter<dm_yyfx_yypj>(Table, new { yhid }, filter);
        public static CommandInfo AddSql(dm_yyfx_yypj model) => ModelSql.AddSql(Table, model);
        public static int Update(dm_yyfx_yypj model) => DbHelper.ExecuteSql(ModelSql.UpdateSql(Table, model, "yhid", "pjid", "lb", "dwid"));
    }
}
