using JDBGeneral;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using Xunit;

namespace App.Etbj.Tests
{
    /// <summary>
    /// Calls the handler as the site does, an HttpContext over a request with the query, and
    /// makes the operators and rows a test needs.
    /// </summary>
    internal static class Site
    {
        /// <summary>
        /// The seeded operator (account set yh001, which also holds the seeded regions).
        /// </summary>
        public const string Seeded = "czyid=czy001&czy_ksid=ks001";

        /// <summary>
        /// Outside a web host, Mono's System.Web takes over the configuration once a request
        /// exists, so DbHelper reads App.config before the first one is made.
        /// </summary>
        static Site()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbHelper).TypeHandle);
        }

        public static JObject Call(string action, string query)
        {
            StringWriter reply = new StringWriter();
            HttpRequest request = new HttpRequest("CheckupRecordHandler.ashx", "http://127.0.0.1/CheckupRecordHandler.ashx", "action=" + action + "&" + query);
            new CheckupRecordHandler().ProcessRequest(new HttpContext(request, new HttpResponse(reply)));
            return JObject.Parse(reply.ToString());
        }

        /// <summary>
        /// The data of a reply that must have succeeded.
        /// </summary>
        public static JToken Ok(string action, string query)
        {
            JObject reply = Call(action, query);
            Assert.True((string)reply["code"] == "200", action + ": " + reply["msg"]);
            return reply["data"];
        }

        /// <summary>
        /// The message of a reply that must have failed.
        /// </summary>
        public static string Refused(string action, string query)
        {
            JObject reply = Call(action, query);
            Assert.Equal("400", (string)reply["code"]);
            return (string)reply["msg"];
        }

        /// <summary>
        /// The rows of a list reply: none when its data is "".
        /// </summary>
        public static JArray Rows(string action, string query)
        {
            return Ok(action, query) as JArray ?? new JArray();
        }

        /// <summary>
        /// A new operator with every right of the seeded one, in an account set of its own.
        /// </summary>
        public static string NewOperator(out string yhid)
        {
            string id = Unique();
            yhid = "yh" + id;
            Execute("insert into etbj.dbo.dm_xtgl_czy (czyid, ksid, yhid, dwid, ryid, xm, dqid_xq) values (@czyid, 'ks001', @yhid, 'dw001', 'ry001', '测试员', '110100')", new { czyid = "czy" + id, yhid });
            Execute("insert into etbj.dbo.dm_xtgl_czyqx select @czyid, bm, qx from etbj.dbo.dm_xtgl_czyqx where czyid='czy001'", new { czyid = "czy" + id });
            return "czyid=czy" + id + "&czy_ksid=ks001";
        }

        public static string Unique()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        public static string Escape(string value)
        {
            return Uri.EscapeDataString(value);
        }

        public static void Execute(string sql, object values = null)
        {
            DbHelper.ExecuteSql(new CommandInfo(sql, values));
        }

        public static DataTable Query(string sql, object values = null)
        {
            return DbHelper.Query(new CommandInfo(sql, values)).Tables[0];
        }
    }
}
