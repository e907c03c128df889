/*
 * Checks behaviour shared by every action. Unknown actions and unknown operators are refused, a
 * missing right blocks the write, and an exception still yields a well-formed JSON reply with
 * code, msg and data.
 */
using Newtonsoft.Json.Linq;
using Xunit;

namespace App.Etbj.Tests
{
    /// <summary>
    /// Job 1: every action loads the operator and refuses without the right; the reply is JSON.
    /// </summary>
    public class HandlerTests
    {
        [Fact]
        public void UnknownActionAnswers400()
        {
            Assert.Contains("NoSuchAction", Site.Refused("NoSuchAction", Site.Seeded));
        }

        [Fact]
        public void UnknownOperatorIsRefused()
        {
            Assert.Equal("操作员不存在或登录已失效", Site.Refused("GetBjzdList", "czyid=nobody&czy_ksid=ks001"));
        }

        [Fact]
        public void OperatorWithoutTheRightIsRefusedAndNothingIsWritten()
        {
            string op = Site.NewOperator(out string yhid);
            // Removing only the add right on bz_et_bzzd_dz blocks AddStandardItemLink, while reads
            // of the same table still succeed.
            Site.Execute("delete from etbj.dbo.dm_xtgl_czyqx where czyid=(select czyid from etbj.dbo.dm_xtgl_czy where yhid=@yhid) and bm='bz_et_bzzd_dz' and qx='add'", new { yhid });

            Assert.Contains("没有权限", Site.Refused("AddStandardItemLink", op + "&bzzdid=b1&zd=x"));
            Assert.Empty(Site.Query("select * from etbj.dbo.bz_et_bzzd_dz where yhid=@yhid", new { yhid }).Rows);
            // An empty list comes back as an empty string in data, not as an empty array.
            Assert.Equal("", (string)Site.Ok("GetBzzddzList", op + "&bzzdid=b1"));
        }

        [Fact]
        public void AnExceptionComesBackAsTheMessageOfValidJson()
        {
            // The non-numeric xh makes the action throw. The reply must still parse as JSON, with
            // code 400, a non-empty message and empty data.
            JObject reply = Site.Call("AddStandardItemLink", Site.Seeded + "&bzzdid=b1&xh=abc");

            Assert.Equal("400", (string)reply["code"]);
            Assert.False(string.IsNullOrEmpty((string)reply["msg"]));
            Assert.Equal("", (string)reply["data"]);
        }
    }
}
