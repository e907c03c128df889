using System;
using System.Data;
using System.Threading;

namespace JDBGeneral
{
    /// <summary>
    /// 主键生成与分页查询
    /// </summary>
    public static class JImportData
    {
        private static int counter;

        /// <summary>
        /// A new key for a row of the unit dwid: dwid, the time to the millisecond and a counter,
        /// so that two keys made in the same millisecond still differ.
        /// </summary>
        public static string GetTableid(string dwid)
        {
            int next = Interlocked.Increment(ref counter) % 1000;
            return dwid + DateTime.Now.ToString("yyyyMMddHHmmssfff") + next.ToString("000");
        }

        /// <summary>
        /// Table 0: rows start to end (1-based, both included) of table in the order sortName
        /// sortOrder, then key; table 1: how many rows there are in all. where is a list of
        /// " and …" conditions written to sit inside a quoted literal, its quotes doubled once,
        /// so that doubling is undone here.
        /// </summary>
        public static DataSet JGetDataSet(string key, string table, string fields, int start, int end, string sortName, string sortOrder, string where)
        {
            string filter = " where 1=1" + where.Replace("''", "'");
            string sql = "select " + fields + " from " + table + filter + " order by " + sortName + " " + sortOrder + "," + key
                + " offset @skip rows fetch next @take rows only;"
                + "select count(*) from " + table + filter;
            return DbHelper.Query(new CommandInfo(sql, new { skip = start - 1, take = end - start + 1 }));
        }
    }
}
