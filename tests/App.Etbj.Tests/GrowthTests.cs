/*
 * Drives the growth-range, exam-template and template-detail actions through Site. It checks month
 * arithmetic, numbering, deletes that cascade and ordering from the JSON that comes back.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using Xunit;

namespace App.Etbj.Tests
{
    /// <summary>
    /// Jobs 8 to 10: growth standard ranges, exam templates and their details.
    /// </summary>
    public class GrowthTests
    {
        [Fact]
        public void GrowthRangesCountMonthsAndReportEveryMissingPart()
        {
            string op = Site.NewOperator(out _);
            JToken added = Site.Ok("AddGrowthRecord", op + "&nl1=2&yl1=5&nl2=6&yl2=0&szfy=a");
            // Start and end ages are turned into months: nl1=2 with yl1=5 gives 2*12+5=29, and
            // nl2=6 with yl2=0 gives 72.
            Assert.Equal(29, (int)added["qsyl"]);
            Assert.Equal(72, (int)added["zzyl"]);

            Site.Ok("UpdateBjzs", op + "&bjzsid=" + added["bjzsid"] + "&yl2=3");
            // Updating only yl2 to 3 recomputes zzyl from the stored nl2: 6*12+3=75.
            Assert.Equal(75, (int)Site.Rows("GetBjzsList", op).Single()["zzyl"]);

            // With only nl1 sent, every missing part is reported at once, in the order nl2, yl1,
            // yl2. Each message ends in '!' and they are joined with no separator.
            string missing = Site.Refused("AddGrowthRecord", op + "&nl1=1");
            Assert.Equal("年龄2不能为空!月龄1不能为空!月龄2不能为空!", missing);

            Site.Ok("DeleteBjzs", op + "&bjzsid=" + added["bjzsid"]);
            Assert.Empty(Site.Rows("GetBjzsList", op));
        }

        [Fact]
        public void TemplatesAreNumberedAndDeletedWithTheirDetails()
        {
            string op = Site.NewOperator(out string yhid);
            // Template ids are two-digit numbers counted per operator: the first is 01 and the
            // next is 02.
            Assert.Equal("01", (string)Site.Ok("AddGrowthTarget", op + "&lb=a&sm=one")["bzzdid"]);
            Assert.Equal("02", (string)Site.Ok("AddGrowthTarget", op + "&lb=a&sm=two")["bzzdid"]);
            Site.Ok("AddBjzdmx", op + "&bzzdid=01&xh=1&zd=x");
            Site.Ok("AddBjzdmx", op + "&bzzdid=01&xh=2&zd=y");
            Site.Ok("UpdateBjzd", op + "&bzzdid=02&sm=changed");

            // Deleting template 01 also removes its two details, as the direct query on
            // bz_et_za_bjzdmx confirms, and leaves 02 in place.
            Site.Ok("DeleteBjzd", op + "&bzzdid=01");

            Assert.Equal(new[] { "changed" }, Site.Rows("GetBjzdList", op).Select(row => (string)row["sm"]));
            Assert.Empty(Site.Query("select * from etbj.dbo.bz_et_za_bjzdmx where yhid=@yhid", new { yhid }).Rows);
            Assert.Equal("数据不存在", Site.Refused("UpdateBjzd", op + "&bzzdid=01"));
        }

        [Fact]
        public void TemplateDetailsInOrder()
        {
            string op = Site.NewOperator(out _) + "&bzzdid=01";
            Site.Ok("AddBjzdmx", op + "&xh=2&zd=b");
            Site.Ok("AddBjzdmx", op + "&xh=1&zd=a");
            JArray rows = Site.Rows("GetBjzdmxList", op);
            Assert.Equal(new[] { "a", "b" }, rows.Select(row => (string)row["zd"]));

            // Raising the first row's xh to 3 moves it behind the row with xh 2, so the list
            // reorders to b, a.
            Site.Ok("UpdateBjzdmx", op + "&bzzdmxid=" + rows[0]["bzzdmxid"] + "&xh=3");
            Assert.Equal(new[] { "b", "a" }, Site.Rows("GetBjzdmxList", op).Select(row => (string)row["zd"]));
            Site.Ok("DeleteBjzdmx", op + "&bzzdmxid=" + rows[0]["bzzdmxid"]);
            Assert.Single(Site.Rows("GetBjzdmxList", op));
            Assert.Equal("数据不存在", Site.Refused("DeleteBjzdmx", op + "&bzzdmxid=" + rows[0]["bzzdmxid"]));
        }
    }
}
