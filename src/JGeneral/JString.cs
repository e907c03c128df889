using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace JGeneral
{
    /// <summary>
    /// 字符串、日期和 JSON 的公共处理
    /// </summary>
    public static class JString
    {
        /// <summary>
        /// The reply of every action: {"code":…,"msg":…,"key":value}. value is JSON text and goes
        /// in as it is; an empty value is sent as "".
        /// </summary>
        public static string CallBackCode(string code, string msg, string key, string value)
        {
            return "{\"code\":" + JsonConvert.ToString(code) + ",\"msg\":" + JsonConvert.ToString(msg)
                + "," + JsonConvert.ToString(key) + ":" + (string.IsNullOrEmpty(value) ? "\"\"" : value) + "}";
        }

        /// <summary>
        /// Makes an exception message fit for the msg of a reply: one line, no quotes or
        /// backslashes.
        /// </summary>
        public static string ReplaceAll(string text)
        {
            return Regex.Replace(text ?? string.Empty, "[\r\n]+", " ").Replace("\"", "'").Replace("\\", "/");
        }

        /// <summary>
        /// A browser's date, "Mon Jul 17 2023 14:42:42 GMT+0800 (中国标准时间)", or an ISO date, as
        /// the server's local time.
        /// </summary>
        public static DateTime GMTToLocal(string text)
        {
            Match gmt = Regex.Match(text, @"^\w{3} (\w{3} \d{1,2} \d{4} \d{2}:\d{2}:\d{2}) GMT([+-]\d{2})(\d{2})");
            if (gmt.Success)
            {
                return DateTimeOffset.ParseExact(gmt.Groups[1].Value + " " + gmt.Groups[2].Value + ":" + gmt.Groups[3].Value,
                    "MMM d yyyy HH:mm:ss zzz", CultureInfo.InvariantCulture).LocalDateTime;
            }
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The last region id of a region path: "110000,110100,110105" gives "110105".
        /// </summary>
        public static string GetDqid(string arrdqid)
        {
            return arrdqid.Split(',').Last(id => !string.IsNullOrEmpty(id)).Trim();
        }

        /// <summary>
        /// A region id without its trailing "00" pairs, for a prefix match: "330100" gives "3301".
        /// </summary>
        public static string ShorDqid(string dqid)
        {
            while (!string.IsNullOrEmpty(dqid) && dqid.EndsWith("00"))
            {
                dqid = dqid.Substring(0, dqid.Length - 2);
            }
            return dqid;
        }

        /// <summary>
        /// Whole years of age on now into nl, and the sex from an 18-digit id card into xb.
        /// </summary>
        public static void GetYzNlYl(string idcard, DateTime now, DateTime birth, ref string xb, ref int nl, ref string gznx)
        {
            if (idcard != null && idcard.Length == 18)
            {
                xb = (idcard[16] - '0') % 2 == 1 ? "男" : "女";
            }
            nl = now.Year - birth.Year;
            if (now < birth.AddYears(nl))
            {
                nl--;
            }
        }

        /// <summary>
        /// count rows of dt from start (0-based) as a JSON array of row objects.
        /// </summary>
        public static string DataTableToJson(DataTable dt, int start, int count)
        {
            DataTable page = dt.Clone();
            for (int i = start; i < Math.Min(start + count, dt.Rows.Count); i++)
            {
                page.ImportRow(dt.Rows[i]);
            }
            return JsonConvert.SerializeObject(page);
        }

        /// <summary>
        /// {"total":N,"rows":[…]} of the first table, N being the count that the second table holds.
        /// </summary>
        public static string DataSetToDataGridAllCount(DataSet ds)
        {
            return DataGrid(ds.Tables[0], Convert.ToInt32(ds.Tables[1].Rows[0][0]));
        }

        private static string DataGrid(DataTable rows, int total)
        {
            return new JObject(new JProperty("total", total), new JProperty("rows", JArray.FromObject(rows))).ToString(Formatting.None);
        }
    }
}
