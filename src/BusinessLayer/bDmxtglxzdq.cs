/*
 * Fetches a single dm_xtgl_xzdq row as a DistrictModel by yhid and dqid, from the DbHelper._DM
 * database.
 */
using db;
using JDBGeneral;

namespace BusinessLayer
{
    /// <summary>
    /// 行政地区: dm_xtgl_xzdq
    /// </summary>
    public static class bDmxtglxzdq
    {
        private static string Table => DbHelper._DM + ".dbo.dm_xtgl_xzdq";

        public static DistrictModel GetModel(string yhid, string dqid) => ModelSql.GetModel<DistrictModel>(Table, new { yhid, dqid });
    }
}
