/*
 * Exercises the standard-diagnosis actions end to end through Site. Each test makes a fresh
 * operator, whose yhid the direct inserts reuse, then calls actions by name. It checks the JSON
 * rows or the refusal message that comes back.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using Xunit;

namespace App.Etbj.Tests
{
    /// <summary>
    /// Jobs 2 to 7: the standard diagnoses and their five kinds of detail.
    /// </summary>
    public class DiagnosisTests
    {
        [Fact]
        public void StandardDiagnosesOfOneGroupInAgeOrder()
        {
            string op = Site.NewOperator(out string yhid);
            // The apostrophe in the group name checks that dl reaches the query properly escaped.
            string dl = "d'" + Site.Unique();
            foreach (var row in new[] { new { bzzdid = "z1", yl = 6 }, new { bzzdid = "z2", yl = 1 } })
            {
                Site.Execute("insert into etbj.dbo.bz_et_bzzd (bzzdid, yhid, dl, yl, mc) values (@bzzdid, @yhid, @dl, @yl, '诊断')", new { row.bzzdid, yhid, dl, row.yl });
            }
            // z3 sits in another group with a lower yl, so it would sort first if the group filter
            // were ignored.
            Site.Execute("insert into etbj.dbo.bz_et_bzzd (bzzdid, yhid, dl, yl) values ('z3', @yhid, 'other', 0)", new { yhid });

            JArray rows = Site.Rows("GetBzzdList", op + "&dl=" + Site.Escape(dl));

            // Rows come back in ascending yl: z2 (yl 1) before z1 (yl 6), and z3 is left out.
            Assert.Equal(new[] { "z2", "z1" }, rows.Select(row => (string)row["bzzdid"]));
        }

        /// <summary>
        /// The same body runs for all five detail kinds. Each InlineData row names the add, update,
        /// delete and list actions of one kind.
        /// </summary>
        [Theory]
        [InlineData("AddStandardItemLink", "UpdateStandardItemLink", "DeleteBzzddz", "GetBzzddzList")]
        [InlineData("AddStandardItemNote", "UpdateBzzdyy", "DeleteBzzdyy", "GetBzzdyyList")]
        [InlineData("AddStandardItemSummary", "UpdateStandardItemSummary", "DeleteBzzdhj", "GetBzzdhjList")]
        [InlineData("AddBzzdss", "UpdateBzzdss", "DeleteBzzdss", "GetBzzdssList")]
        [InlineData("AddStandardItemReply", "UpdateBzzdhl", "DeleteBzzdhl", "GetBzzdhlList")]
        public void DetailsAreAddedListedUpdatedAndDeleted(string add, string update, string delete, string list)
        {
            string op = Site.NewOperator(out _) + "&bzzdid=b1";
            Site.Ok(add, op + "&xh=2&zd=second");
            Site.Ok(add, op + "&xh=1&zd=first");
            // Rows list by xh, so after adding xh=2 and then xh=1, index 1 is the 'second' row.
            // Its bzzdmxid drives the rest of the test.
            string id = (string)Site.Rows(list, op)[1]["bzzdmxid"];

            Site.Ok(update, op + "&bzzdmxid=" + id + "&zd=changed");
            Assert.Equal(new[] { "first", "changed" }, Site.Rows(list, op).Select(row => (string)row["zd"]));
            Site.Ok(delete, op + "&bzzdmxid=" + id);
            Assert.Equal(new[] { "first" }, Site.Rows(list, op).Select(row => (string)row["zd"]));

            // Once the row is deleted, both update and delete of that id return the not-found
            // message instead of succeeding.
            Assert.Equal("数据不存在", Site.Refused(update, op + "&bzzdmxid=" + id));
            Assert.Equal("数据不存在", Site.Refused(delete, op + "&bzzdmxid=" + id));
        }
    }
}
