/*
 * Covers seven code and reference tables through Site, each with a fresh operator whose fixed
 * extra parameters are appended to op. The tests check required parameters, ordering and paging,
 * refusal of duplicates, one-time initialisation, and that edits change only what is sent.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using Xunit;

namespace App.Etbj.Tests
{
    /// <summary>
    /// Jobs 17 to 23: food codes, requirements by age, exam items, user mappings, standard values,
    /// record items and nutrition ratings.
    /// </summary>
    public class NutritionTests
    {
        [Fact]
        public void FoodCodesPageInNumberOrderAndFindNamesWithQuotes()
        {
            string op = Site.NewOperator(out _) + "&dl=d&xl=x";
            // sb is required: a food code sent without it is refused.
            Assert.Equal("食部不能为空!", Site.Refused("AddSwbm", op + "&bh=1&mc=m"));
            // The codes go in out of order, and one name has an apostrophe, to test numeric paging
            // and quote handling.
            foreach (string bh in new[] { "20", "3", "10", "1", "2" })
            {
                Site.Ok("AddSwbm", op + "&sb=100&bh=" + bh + "&mc=" + Site.Escape(bh == "10" ? "O'Neil" : "food" + bh));
            }

            JToken page = Site.Ok("GetSwbmList", op + "&page=2&pageSize=2");
            // bh is ordered as a number: 20, 3, 10, 1, 2 sort to 1, 2, 3, 10, 20, so page 2 of
            // size 2 is 3 and 10. String order (1, 10, 2, 20, 3) would give 2 and 20 instead.
            Assert.Equal(new[] { "3", "10" }, page["rows"].Select(row => (string)row["bh"]));
            Assert.Equal(5, (int)page["total"]);
            // A name fragment containing a quote must still match O'Neil.
            JToken quoted = Site.Ok("GetSwbmList", op + "&mc=" + Site.Escape("O'Ne"))["rows"].Single();

            Site.Ok("UpdateSwbm", op + "&swid=" + quoted["swid"] + "&mc=renamed");
            Assert.Single(Site.Ok("GetSwbmList", op + "&mc=renamed")["rows"]);
            Site.Ok("DeleteSwbm", op + "&swid=" + quoted["swid"]);
            Assert.Equal(4, (int)Site.Ok("GetSwbmList", op)["total"]);
        }

        [Fact]
        public void ARequirementsAgeRangeIsTakenOnce()
        {
            string op = Site.NewOperator(out _) + "&lb=l&ry=r";
            // The range runs from 1 year 0 months to 2 years 0 months. A second add with the same
            // range is refused even without nl.
            string range = "&qsn=1&qsy=0&zzn=2&zzy=0";
            JToken added = Site.Ok("AddYyxq", op + range + "&nl=900");
            Assert.Equal("当前年龄范围已存在数据", Site.Refused("AddYyxq", op + range));

            // The update resends the same range and is accepted, so the duplicate check does not
            // count the row being updated.
            Site.Ok("UpdateYyxq", op + "&yyxqid=" + added["yyxqid"] + range + "&nl=1000");
            Assert.Equal(1000, (double)Site.Rows("GetYyxqList", op).Single()["nl"]);
            Site.Ok("DeleteYyxq", op + "&yyxqid=" + added["yyxqid"]);
            Assert.Empty(Site.Rows("GetYyxqList", op));
        }

        [Fact]
        public void ExamItemsByPersonAndAge()
        {
            string op = Site.NewOperator(out _) + "&ry=r";
            Site.Ok("AddExamItem", op + "&nl=2.5&sm=a&tjsw=t1");
            Site.Ok("AddExamItem", op + "&nl=2.5&sm=a&tjsw=t2");
            JArray items = Site.Rows("GetTjswList", op + "&nl=2.5");
            Assert.Equal(2, items.Count);
            // Both items share age 2.5, so the age list holds one entry. Moving one item to 3
            // makes it two.
            Assert.Single(Site.Rows("GetTjswnlList", op));

            Site.Ok("UpdateTjsw", op + "&tjswid=" + items[0]["tjswid"] + "&nl=3");
            Assert.Equal(2, Site.Rows("GetTjswnlList", op).Count);
            Site.Ok("DeleteTjsw", op + "&tjswid=" + items[0]["tjswid"]);
            Assert.Equal("数据不存在", Site.Refused("UpdateTjsw", op + "&tjswid=" + items[0]["tjswid"]));
        }

        [Fact]
        public void UserMappings()
        {
            string op = Site.NewOperator(out _) + "&cxmc=c";
            JToken added = Site.Ok("AddYhdy", op + "&qsnl=1&xh=2&dy=true");

            Site.Ok("UpdateYhdy", op + "&sjid=" + added["sjid"] + "&xh=3");
            JToken row = Site.Rows("GetYhdyList", op).Single();
            // The update sends only xh, yet qsnl stays 1, so fields left out of the request keep
            // their stored values.
            Assert.Equal(3, (int)row["xh"]);
            Assert.Equal(1, (int)row["qsnl"]);
            Site.Ok("DeleteYhdy", op + "&sjid=" + added["sjid"]);
            Assert.Empty(Site.Rows("GetYhdyList", op));
        }

        [Fact]
        public void StandardValuesAreMadeOnceAndEdited()
        {
            string op = Site.NewOperator(out _) + "&lb=l";
            // InitBzz creates 14 rows only once; calling it again is refused.
            Site.Ok("InitBzz", op);
            Assert.Equal("数据已经初始化", Site.Refused("InitBzz", op));
            Assert.Equal(14, Site.Rows("GetBzzList", op + "&xm=").Count);

            // arrData is a JSON array of rows keyed by bzzid. After qsz1 is set to 81, the row
            // returns bzz1 as 80.
            Site.Ok("UpdateBzz", op + "&arrData=" + Site.Escape("[{\"bzzid\":1,\"lb\":\"l\",\"qsz1\":81,\"qsz2\":91,\"qsz3\":131}]"));
            JToken row = Site.Rows("GetBzzList", op + "&xm=yys_nl").Single();
            Assert.Equal(81, (int)row["qsz1"]);
            Assert.Equal(80, (int)row["bzz1"]);
            // UpdateBzz with no arrData is refused.
            Assert.Equal("修改数据不能为空", Site.Refused("UpdateBzz", op));
            Site.Ok("DeleteBzz", op + "&bzzid=1");
            Assert.Equal(13, Site.Rows("GetBzzList", op + "&xm=").Count);
        }

        [Fact]
        public void RecordItemsAreNumberedFrom501()
        {
            string op = Site.NewOperator(out string yhid);
            // A row with sjid 5 is inserted directly, yet new items still start at 501, and the
            // row with sjid 5 is not listed.
            Site.Execute("insert into etbj.dbo.dm_jtet_bjzd (sjid, yhid, bh) values (5, @yhid, 'not listed')", new { yhid });
            Site.Ok("AddJtetbjzd", op + "&bh=a");
            Site.Ok("AddJtetbjzd", op + "&bh=b");
            Assert.Equal(new[] { 501, 502 }, Site.Rows("GetJtetbjzdList", op).Select(row => (int)row["sjid"]).OrderBy(sjid => sjid));

            Site.Ok("UpdateJtetbjzd", op + "&sjid=501&lr=x");
            Site.Ok("DeleteJtetbjzd", op + "&sjid=502");
            Assert.Equal("x", (string)Site.Rows("GetJtetbjzdList", op).Single()["lr"]);
        }

        [Fact]
        public void NutritionRatingsAreMadeOnceAndSwitched()
        {
            string op = Site.NewOperator(out _) + "&lb=l";
            // InitYypj creates 52 ratings only once.
            Site.Ok("InitYypj", op);
            Assert.Equal("数据已经初始化", Site.Refused("InitYypj", op));
            Assert.Equal(52, Site.Rows("GetYypjList", op).Count);

            Site.Ok("UpdateYypj", op + "&pjid=5&ypj=true");
            Assert.True((bool)Site.Rows("GetYypjList", op).Single(row => (int)row["pjid"] == 5)["ypj"]);
            // ypj must parse as a bool: 'yes' is refused with the type message.
            Assert.Equal("是否需要评价为空或者类型错误", Site.Refused("UpdateYypj", op + "&pjid=5&ypj=yes"));
        }
    }
}
