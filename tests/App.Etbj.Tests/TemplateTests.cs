/*
 * Covers lab-test templates, their item lists and the reminder settings through the Site
 * endpoints. The item test seeds items in SQL and saves two lists, the second replacing the first.
 * It then checks the order and numbering of the rows, what is left of the replaced rows, and
 * disabling and deleting single rows.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using Xunit;

namespace App.Etbj.Tests
{
    /// <summary>
    /// Jobs 11 to 13: lab-test templates, their items and the appointment reminder settings.
    /// </summary>
    public class TemplateTests
    {
        [Fact]
        public void LabTestTemplates()
        {
            string op = Site.NewOperator(out _);
            // Both missing names are reported together in one refusal.
            Assert.Equal("模板类别名称不能为空!模板名称不能为空!", Site.Refused("AddHyjcmb", op + "&mblb=1"));
            Site.Ok("AddHyjcmb", op + "&mblb=1&mblb_mc=血常规&mbmc=入园体检&gy=false");
            // The server assigns mbid, so it is read back from the list.
            string mbid = (string)Site.Rows("GetHyjcmbList", op).Single()["mbid"];

            Site.Ok("UpdateHyjcmb", op + "&mbid=" + mbid + "&gy=true&bz=note");
            JToken row = Site.Rows("GetHyjcmbList", op).Single();
            Assert.True((bool)row["gy"]);
            Assert.Equal("note", (string)row["bz"]);
            Site.Ok("DeleteHyjcmb", op + "&mbid=" + mbid);
            // Once deleted, the template cannot be updated.
            Assert.Equal("数据不存在", Site.Refused("UpdateHyjcmb", op + "&mbid=" + mbid));
        }

        [Fact]
        public void ANewItemListReplacesTheOldOneInArrayOrder()
        {
            // Every call in this test targets template m1.
            string op = Site.NewOperator(out string yhid) + "&mbid=m1";
            // Unique suffixes keep item ids distinct across runs.
            string[] x = Enumerable.Range(1, 3).Select(n => "x" + n + Site.Unique()).ToArray();
            foreach (string xmid in x)
            {
                Site.Execute("insert into etbj.dbo.dm_hyjcxm (xmid, yhid, mc, bzz, zfw, lb1, zt) values (@xmid, @yhid, @mc, '5', '4-6', 'A1', 0)", new { xmid, yhid, mc = "项目" + xmid });
            }
            Site.Ok("AddHyjcmbmx", op + "&arrList=" + Items(x[0], x[1]));
            // This list replaces the previous one: three rows in array order x2, x0, x1, numbered
            // sx 1 to 3.
            Site.Ok("AddHyjcmbmx", op + "&arrList=" + Items(x[2], x[0], x[1]));

            JArray rows = new JArray(Site.Rows("GetHyjcmbmxList", op).OrderBy(row => (int)row["sx"]));
            Assert.Equal(new[] { x[2], x[0], x[1] }, rows.Select(row => (string)row["xmid"]));
            Assert.Equal(new[] { 1, 2, 3 }, rows.Select(row => (int)row["sx"]));
            Assert.Equal("项目" + x[2], (string)rows[0]["mc"]);
            // The two rows of the replaced list stay in the table with zt=1 and are not listed.
            Assert.Equal(2, Site.Query("select * from etbj.dbo.dm_et_hyjc_mbmx where yhid=@yhid and zt=1", new { yhid }).Rows.Count);

            // A disabled row stays listed with ty true, while a deleted row disappears, leaving
            // two.
            Site.Ok("DisableHyjcmbmx", op + "&sjid=" + rows[0]["sjid"]);
            Site.Ok("DeleteHyjcmbmx", op + "&sjid=" + rows[1]["sjid"]);
            rows = Site.Rows("GetHyjcmbmxList", op);
            Assert.Equal(2, rows.Count);
            Assert.True((bool)rows.Single(row => (string)row["xmid"] == x[2])["ty"]);

            // lb1=A matches the seeded A1 items; the Chinese name filter is escaped for the query
            // string.
            Assert.Equal(3, Site.Rows("GetHyjcxmList", op + "&lb1=A&mc=" + Site.Escape("项目")).Count);
            Assert.Empty(Site.Rows("GetHyjcxmList", op + "&lb1=B"));
        }

        /// <summary>
        /// Builds a JSON array of objects holding only xmid and escapes it for use as the arrList
        /// parameter.
        /// </summary>
        private static string Items(params string[] xmids)
        {
            return Site.Escape(new JArray(xmids.Select(xmid => new JObject(new JProperty("xmid", xmid)))).ToString());
        }

        [Fact]
        public void ReminderSettingsAreReadAndChecked()
        {
            Site.Ok("UpdateTjyysz", Site.Seeded + "&txts_tq=5&y1=true");
            JToken settings = Site.Ok("GetTjyyszInfo", Site.Seeded);
            Assert.Equal(5, (int)settings["txts_tq"]);
            Assert.True((bool)settings["y1"]);

            // 300 does not fit the field, and the conversion error's text comes back as the
            // refusal.
            Assert.Contains("Value was either too large or too small", Site.Refused("UpdateTjyysz", Site.Seeded + "&txts_tq=300"));
            // A new operator has no settings row, so the update is refused rather than creating
            // one.
            Assert.Equal("数据不存在", Site.Refused("UpdateTjyysz", Site.NewOperator(out _) + "&txts_tq=5"));
        }
    }
}
