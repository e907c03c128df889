/*
 * Covers kindergartens, their classes and enrolled pupils through Site. Kindergartens use the
 * seeded operator plus unique names, so their rows can be picked out of shared lists. The class
 * and pupil tests each make a fresh operator. Each test adds, reads, updates and deletes, then
 * checks that a repeated update or delete returns the not-found message.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using Xunit;

namespace App.Etbj.Tests
{
    /// <summary>
    /// Jobs 14 to 16: kindergartens, their classes and pupils.
    /// </summary>
    public class KindergartenTests
    {
        [Fact]
        public void KindergartensKeepTheInstantAndRegionAndListByPageAndRegion()
        {
            string mc = "园" + Site.Unique();
            // This escaped browser date string carries a +08:00 offset. It must come back as that
            // instant in local time, whatever the server's zone.
            string browserDate = Site.Escape("Mon Jul 17 2023 14:42:42 GMT+0800 (中国标准时间)");
            JToken added = Site.Ok("AddJtetyey", Site.Seeded + "&mc=" + mc + "b&jysj=" + browserDate + "&gsd_arrdqid=110000,110100,110105");
            Assert.Equal(new DateTimeOffset(2023, 7, 17, 14, 42, 42, TimeSpan.FromHours(8)).LocalDateTime, (DateTime)added["jysj"]);
            Assert.Equal("110105", (string)added["gsd_dqid"]);
            // gsd_dqid is the last code of gsd_arrdqid, and gsd_dqfhmc is the name stored for that
            // code.
            Assert.Equal("北京市市辖区朝阳区", (string)added["gsd_dqfhmc"]);

            // The second region is added only if absent, so reruns against the same database do
            // not fail on the insert.
            Site.Execute("insert into etbj.dbo.dm_xtgl_xzdq (dqid, yhid, mc, dqfhmc) values ('330102', 'yh001', '上城区', '杭州市上城区') on conflict do nothing");
            Site.Ok("AddJtetyey", Site.Seeded + "&mc=" + mc + "c&gsd_arrdqid=330000,330100,330102");
            Site.Ok("AddJtetyey", Site.Seeded + "&mc=" + mc + "a&gsd_arrdqid=110000,110100,110105");

            // Sorted by mc ascending with one row per page, page 2 is the 'b' kindergarten, which
            // follows 'a'.
            JToken page = Site.Ok("GetJtetyeyList", Site.Seeded + "&mc=" + mc + "&page=2&pageSize=1&sortName=mc&sortOrder=asc");
            Assert.Equal(mc + "b", (string)page["rows"].Single()["mc"]);
            Assert.Equal(2, (int)page["total"]);
            // Filtering by dqid 330100 finds only the kindergarten whose gsd_arrdqid contains that
            // code.
            JToken hangzhou = Site.Ok("GetJtetyeyList", Site.Seeded + "&mc=" + mc + "&dqid=330100");
            Assert.Equal(new[] { mc + "c" }, hangzhou["rows"].Select(row => (string)row["mc"]));
            Assert.Equal(1, (int)hangzhou["total"]);
            // GetJtetyeyListByDqid may return rows added by other tests under the seeded operator,
            // so only names with this run's prefix are compared.
            Assert.Equal(new[] { mc + "c" }, Site.Rows("GetJtetyeyListByDqid", Site.Seeded + "&dqid=330100").Select(row => (string)row["mc"]).Where(name => name.StartsWith(mc)));

            Site.Ok("UpdateJtetyey", Site.Seeded + "&yeyid=" + added["yeyid"] + "&mc=" + mc + "d");
            Assert.Single(Site.Ok("GetJtetyeyList", Site.Seeded + "&mc=" + mc + "d")["rows"]);
            Site.Ok("DeleteJtetyey", Site.Seeded + "&yeyid=" + added["yeyid"]);
            Assert.Equal("数据不存在", Site.Refused("DeleteJtetyey", Site.Seeded + "&yeyid=" + added["yeyid"]));
        }

        [Fact]
        public void ClassesOfAKindergarten()
        {
            string op = Site.NewOperator(out _) + "&yeyid=y1&jj=" + Site.Escape("春季");
            // kbsj is required: without it, AddJtetbj is refused.
            Assert.Equal("开班时间不能为空!", Site.Refused("AddJtetbj", op + "&xq=1&lb=a&mc=c"));
            JToken added = Site.Ok("AddJtetbj", op + "&xq=1&lb=a&mc=c&kbsj=2023-09-01");
            // A class is addressed by bjid together with the nf the add returned, so both are kept
            // for update and delete.
            string key = op + "&bjid=" + added["bjid"] + "&nf=" + added["nf"];

            Site.Ok("UpdateJtetbj", key + "&mc=changed");
            Assert.Equal("changed", (string)Site.Rows("GetJtetbjList", op).Single()["mc"]);
            Site.Ok("DeleteJtetbj", key);
            Assert.Empty(Site.Rows("GetJtetbjList", op));
            Assert.Equal("数据不存在", Site.Refused("UpdateJtetbj", key));
        }

        [Fact]
        public void PupilsAreEnrolledOnceAndFoundByCard()
        {
            string op = Site.NewOperator(out string yhid) + "&etid=e1&bjid=b1";
            string pupil = "&xm=" + Site.Escape("小明") + "&xb=1&rylx=1&rblx=1&jhr=p&jhr_lxdh=1";
            // A birth date five years and two months back gives an age of 5 whole years, whatever
            // today is.
            string csrq = DateTime.Today.AddYears(-5).AddMonths(-2).ToString("yyyy-MM-dd");
            JToken added = Site.Ok("AddStudent", op + pupil + "&csrq=" + csrq);
            Assert.Equal(5, (int)added["nl"]);
            // Adding the same pupil to the same class a second time is refused.
            Assert.Contains("当前班级已有学籍信息!", Site.Refused("AddStudent", op + pupil + "&csrq=" + csrq));

            string key = op + "&xjid=" + added["xjid"];
            Site.Ok("UpdateJtetxj", key + "&jhr=q");
            // ChangeJtetxj with zcyy sets zc and records in zcczyxm the name checked below.
            Site.Ok("ChangeJtetxj", key + "&zcyy=move");
            JToken row = Site.Rows("GetJtetxjList", op).Single();
            Assert.Equal("q", (string)row["jhr"]);
            Assert.True((bool)row["zc"]);
            Assert.Equal("测试员", (string)row["zcczyxm"]);

            // The card row is inserted directly so that GetEtjbzl can find the pupil's xjid
            // through kh.
            Site.Execute("insert into etbj.dbo.sj_etbj_jbzl (etid, yhid, kh) values ('e1', @yhid, 'k1')", new { yhid });
            Assert.Equal((string)added["xjid"], (string)((JArray)Site.Ok("GetEtjbzl", op + "&kh=k1")).Single()["xjid"]);
            Site.Ok("DeleteJtetxj", key);
            Assert.Equal("数据不存在", Site.Refused("DeleteJtetxj", key));
        }
    }
}
