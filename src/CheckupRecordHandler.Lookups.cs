/*
 * Serves lookup lists as JSON callback strings. Each public method checks with
 * bLoginCzy.AppCheckOperator that currentOperator may browse a given code table, then loads rows
 * through a business-layer filter or a raw SQL query via DbHelper. When rows are found, it
 * serializes them into the shared json builder, sets strCode and strMsg, and wraps everything with
 * JString.CallBackCode. If the check fails, the code and message it wrote through the ref
 * parameters are returned instead.
 */
using db;
using BusinessLayer;
using eroStandComm;
using JDBGeneral;
using JGeneral;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace App.Etbj
{
    public partial class CheckupRecordHandler
    {
        public string GetYypjList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_yypj", "browse", ref strCode, ref strMsg))
                {
                    string lb = request["lb"];
                    // Single quotes are doubled so the value stays inside the SQL literal; a
                    // missing lb makes the null-conditional yield null, which concatenates as
                    // empty, giving lb=''.
                    string filter = " and lb='" + lb?.Replace("'", "''") + "'";

                    List<dm_yyfx_yypj> list = bDmyyfxyypj.GetModelFilter(currentOperator.yhid, filter);
                    // An empty list appends nothing to json, so the data field carries only what
                    // json already held.
                    if (list.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(list));
                    }

                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex)
            {
                // strCode is not changed here, so the response pairs the exception message with
                // whatever code was set before the failure.
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }

            // Trailing commas are trimmed from the accumulated json text before it becomes the
            // data field.
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 获取病损名
        /// </summary>
        /// <returns></returns>
        public string GetBsmList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_glmk_bsm", "browse", ref strCode, ref strMsg))
                {
                    // Rows come from a raw cross-database query rather than the business layer.
                    JArray jArr = GetBsmArrary();
                    if (jArr.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(jArr));
                    }

                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }

            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 获取病损名
        /// </summary>
        /// <returns></returns>
        private JArray GetBsmArrary()
        {
            // Joins the bz_glmk_bsm table in the _DM database to bz_bsmgs in the _ET database on
            // bm, keeping only rows where yycx is 'etbj'; each row gets every bz_glmk_bsm column
            // plus bsmgs.bsm.
            string sql = $"select bsm.*,bsmgs.bsm from {DbHelper._DM}.dbo.bz_glmk_bsm bsm " +
                    $"inner join {DbHelper._ET}.dbo.bz_bsmgs bsmgs on bsm.bm=bsmgs.bm where yycx='etbj'";

            return DbHelper.QueryArr(sql);
        }

        public string GetSignoffNoteList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_qsz_zdsm", "browse", ref strCode, ref strMsg))
                {
                    string bm = request["bm"];
                    // Same quote escaping as GetYypjList; a null bm gives bm=''.
                    string filter = " and bm='" + bm?.Replace("'", "''") + "'";

                    List<dm_qsz_zdsm> list = bDmqszzdsm.GetModelFilter(currentOperator.yhid, filter);
                    if (list.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(list));
                    }

                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }

            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        public string GetLgfyzbList()
        {
            try
            {
                // Uses the same permission key as GetFjrwzbList, so one browse right covers both
                // lists.
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_fybj_ywzb", "browse", ref strCode, ref strMsg))
                {
                    JArray jArr = GetLgfyzbArrary();
                    if (jArr.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(jArr));
                    }

                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }

            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        private JArray GetLgfyzbArrary()
        {
            // Rows are ordered by descending zb_nf.
            string sql = $"select * from {DbHelper._DM}.dbo.vw_dm_fybj_ywzb order by zb_nf desc";

            return DbHelper.QueryArr(sql);
        }

        public string GetFjrwzbList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_fybj_ywzb", "browse", ref strCode, ref strMsg))
                {
                    // The filter text is appended to the business-layer query for dm_fybj_ywzb.
                    string filter = BuildTaskIndicatorFilter();

                    List<dm_fybj_ywzb> list = bDmfybjywzb.GetModelFilter(currentOperator.yhid, filter);
                    if (list.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(list));
                    }

                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }

            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        private string BuildTaskIndicatorFilter()
        {
            StringBuilder sqlBlr = new StringBuilder(50);
            // Every filter starts with the fixed zblb and zbxl conditions; the optional parts
            // below only narrow it further.
            sqlBlr.Append(" and zblb='lgfyzb' and zbxl='etbj'");
            string nf = request["nf"];
            if (!string.IsNullOrEmpty(nf))
                sqlBlr.Append(" and zb_nf=" + Convert.ToInt32(nf));

            string zbjb = request["zbjb"];
            if (!string.IsNullOrEmpty(zbjb))
            {
                int vzbjb = Convert.ToInt32(zbjb);
                // A zbjb of 6 adds no condition, so rows of every zbjb pass; zbjb "3" instead
                // appends " and zbjb=3".
                string wherer = vzbjb == 6 ? string.Empty : " and zbjb=" + vzbjb;
                sqlBlr.Append(wherer);
            }

            return sqlBlr.ToString();
        }
    }
}
