/*
 * Drives the message endpoints and several read-only lookup lists through the Site helper. Each
 * test starts from a fresh operator, so rows from other tests stay out of its lists. The first
 * test follows messages from numbering through editing, disabling and deletion. The second seeds
 * tables with raw SQL, then checks how each list endpoint filters and orders them.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using Xunit;

namespace App.Etbj.Tests
{
    /// <summary>
    /// Job 24, the message knowledge base, and job 25, the reference lists.
    /// </summary>
    public class ReferenceTests
    {
        [Fact]
        public void MessagesAreNumberedWithinTheirGroup()
        {
            // The group code is kept exactly as given, so message ids are the group code followed
            // by a three-digit counter: 07001, then 07002.
            string op = Site.NewOperator(out _) + "&lbid=07";
            Assert.Equal("消息内容不能为空!", Site.Refused("AddDxptzsk", op));
            Site.Ok("AddDxptzsk", op + "&xx=a&nl_s=1");
            Site.Ok("AddDxptzsk", op + "&xx=b&nl_s=0");
            // The list comes back newest first, so 07002 precedes 07001.
            Assert.Equal(new[] { "07002", "07001" }, Site.Rows("GetDxptzskList", op).Select(row => (string)row["sjid"]));
            // Group 7 without the leading zero yields ids 7001 and 7002; they are sorted because
            // this assertion ignores list order.
            string noZero = Site.NewOperator(out _) + "&lbid=7&xx=c";
            Site.Ok("AddDxptzsk", noZero);
            Site.Ok("AddDxptzsk", noZero);
            Assert.Equal(new[] { "7001", "7002" }, Site.Rows("GetDxptzskList", noZero).Select(row => (string)row["sjid"]).OrderBy(sjid => sjid));

            Site.Ok("UpdateDxptzsk", op + "&sjid=07001&xx=changed");
            Site.Ok("DisableDxptzsk", op + "&sjid=07001&ty=true");
            // Newest-first order puts 07001 last.
            JToken row = Site.Rows("GetDxptzskList", op).Last();
            Assert.Equal("changed", (string)row["xx"]);
            Assert.True((bool)row["ty"]);
            // The flag must be a boolean literal, so "1" is refused.
            Assert.Equal("停用状态为空或格式不正确!", Site.Refused("DisableDxptzsk", op + "&sjid=07001&ty=1"));
            Site.Ok("DeleteDxptzsk", op + "&sjid=07001");
            // After deletion, disabling reports the missing row instead of succeeding.
            Assert.Equal("数据不存在", Site.Refused("DisableDxptzsk", op + "&sjid=07001&ty=true"));
        }

        [Fact]
        public void ReferenceLists()
        {
            string op = Site.NewOperator(out string yhid);
            // A unique code lets Single find this row among rows left by other runs.
            string bm = Site.Unique();
            Site.Execute("insert into etbj.dbo.bz_glmk_bsm (bm, mc, yycx) values (@bm, '龋齿', 'etbj')", new { bm });
            Site.Execute("insert into etbj.dbo.bz_bsmgs (bm, bsm) values (@bm, 'caries')", new { bm });
            Site.Execute("insert into etbj.dbo.dm_qsz_zdsm (sjid, yhid, bm, mc) values ('s1', @yhid, 'b', '说明')", new { yhid });
            Site.Execute("insert into etbj.dbo.dm_etzqfz_wsxmdm (xmid, yhid, mc) values ('x', @yhid, '项目')", new { yhid });
            // p2 is inserted before p1, so the final assertion shows the list follows th rather
            // than insertion order.
            Site.Execute("insert into etbj.dbo.dm_etzqfz_wspfff (pfffid, yhid, xmid, th, mc) values ('p2', @yhid, 'x', 2, '二'), ('p1', @yhid, 'x', 1, '一')", new { yhid });
            Site.Execute("insert into etbj.dbo.dm_fybj_ywzb (zbid, yhid, zblb, zbxl, zb_nf, zbjb, mc) values ('z1', @yhid, 'lgfyzb', 'etbj', 2023, 1, '一级'), ('z2', @yhid, 'lgfyzb', 'etbj', 2023, 2, '二级'), ('z3', @yhid, 'lgfyzb', 'etbj', 2024, 2, '新')", new { yhid });

            Assert.Equal("caries", (string)Site.Rows("GetBsmList", op).Single(row => (string)row["bm"] == bm)["bsm"]);
            Assert.Equal("说明", (string)Site.Rows("GetSignoffNoteList", op + "&bm=b").Single()["mc"]);
            // The 2024 row comes before the 2023 rows.
            Assert.Equal(2024, (int)Site.Rows("GetLgfyzbList", op).First()["zb_nf"]);
            // zbjb=6 returns both 2023 rows, zbjb=2 only the level-2 one, and nf leaves out the
            // 2024 row in both.
            Assert.Equal(2, Site.Rows("GetFjrwzbList", op + "&nf=2023&zbjb=6").Count);
            Assert.Equal("二级", (string)Site.Rows("GetFjrwzbList", op + "&nf=2023&zbjb=2").Single()["mc"]);
            Assert.Equal("项目", (string)Site.Rows("GetCyxmList", op).Single()["mc"]);
            Assert.Equal(new[] { "一", "二" }, Site.Rows("GetPfffList", op + "&xmid=x").Select(row => (string)row["mc"]));
        }
    }
}
