/*
 * Handles form requests for three kinds of settings: standard-value templates stored as a header
 * (bjzd) with detail rows (bjzdmx), item templates (hyjc mb) with their ordered item lists (mbmx),
 * and a per-user price-adjustment reason record (tjyyb). Each public method first asks
 * bLoginCzy.AppCheckOperator about a table name and an action. It then reads values from request
 * and copies them onto a record through a private mapping helper, runs a DataCheck where one
 * exists, and saves through a business object or a batch of SQL statements. The methods share the
 * instance fields currentOperator, strCode, strMsg and json, and each finishes by passing them to
 * JString.CallBackCode. Record lookups and filters are scoped by the operator's yhid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using db;
using BusinessLayer;
using Newtonsoft.Json;
using JGeneral;
using JDBGeneral;
using Newtonsoft.Json.Linq;
using eroStandComm;

namespace App.Etbj
{
    /// <summary>
    /// 北京体检用编辑器接口
    /// </summary>
    public partial class CheckupRecordHandler
    {
        #region 北京体检标准值模板编辑
        /// <summary>
        /// 修改编辑主体
        /// </summary>
        /// <returns></returns>
        public string UpdateBjzd()
        {
            try
            {
                // AppCheckOperator checks the "bz_et_za_bjzd" table with the "edit" action. When
                // it returns false nothing else runs, and the response carries whatever code and
                // message it wrote through the ref parameters.
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_za_bjzd", "edit", ref strCode, ref strMsg))
                {
                    string bzzdid = request["bzzdid"];
                    // The lookup uses both the id and the operator's yhid, so an id that belongs
                    // to another user returns null and falls into the "数据不存在" branch.
                    var model = bBzetzabjzd.GetModel(bzzdid, currentOperator.yhid);
                    if (model != null)
                    {
                        // The timestamp is set before the mapping because BjzdModel only touches
                        // lb and sm and never last_modified.
                        model.last_modified = DateTime.Now;
                        BjzdModel(model);
                        bBzetzabjzd.Update(model);
                        strCode = StatusCode._200;
                        strMsg = "修改成功";
                    }
                    else
                    {
                        // Only the success branch sets strCode to StatusCode._200. Here only
                        // strMsg changes, and strCode keeps the value it had from the permission
                        // check.
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including a database or conversion error thrown partway through,
                // ends here, and its message passes through JString.ReplaceAll before it goes into
                // the response instead of propagating.
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            // The response is built from the shared fields. TrimEnd strips trailing commas from
            // the json buffer, and for write operations like this one nothing is appended to it.
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 删除编辑主体
        /// </summary>
        /// <returns></returns>
        public string DeleteBjzd()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_za_bjzd", "delete", ref strCode, ref strMsg))
                {
                    ArrayList list = new ArrayList();
                    string bzzdid = request["bzzdid"];
                    // The header statement is queued first and the detail statements after it, so
                    // the header delete comes first within the batch.
                    DeleteBjzd(bzzdid, list);
                    DeleteBjzdmx(bzzdid, list);
                    // Any collected statements, the header and its details, run together in one
                    // transaction. With none the header is deleted with a single call instead.
                    // Success is reported even if no row matched.
                    if (list.Count > 0)
                    {
                        DbHelper.ExecuteSqlTran(list);
                    }
                    else
                    {
                        bBzetzabjzd.Delete(bzzdid, currentOperator.yhid);
                    }
                    
                    strCode = StatusCode._200;
                    strMsg = "删除成功";
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 拼批量删除
        /// </summary>
        /// <param name="bzzdid"></param>
        /// <param name="list"></param>
        private void DeleteBjzd(string bzzdid, ArrayList list)
        {
            // When no header matches the id and user, nothing is queued, but the caller still
            // collects detail statements for the same bzzdid.
            var model = bBzetzabjzd.GetModel(bzzdid, currentOperator.yhid);
            if (model != null)
            {
                // DeleteSql builds a statement for the list but does not execute it; execution
                // happens in the caller's batch.
                list.Add(bBzetzabjzd.DeleteSql(model));
            }
        }

        /// <summary>
        /// 拼批量删除
        /// </summary>
        /// <param name="bzzdid"></param>
        /// <param name="list"></param>
        private void DeleteBjzdmx(string bzzdid, ArrayList list)
        {
            // SqlText doubles single quotes so the id stays inside the quoted literal, for example
            // a'b becomes a''b.
            string Filter = " and bzzdid='" + SqlText(bzzdid) + "'";
            List<BjzdmxRecord> modelList = bBzetzabjzdmx.GetModelFilter(currentOperator.yhid, Filter);
            // With no detail rows the list is left as it was, which lets the caller fall back to
            // the single header delete.
            if (modelList.Count > 0)
            {
                foreach (var model in modelList)
                {
                    list.Add(bBzetzabjzdmx.DeleteSql(model));
                }
            }
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="model"></param>
        private void BjzdModel(BjzdRecord model)
        {
            // These fields are checked only for null. A parameter that is absent keeps the stored
            // value, but one sent as an empty string overwrites it with "". Typed fields elsewhere
            // keep their value on empty input.
            model.lb = request["lb"] == null ? model.lb : Convert.ToString(request["lb"]);
            model.sm = request["sm"] == null ? model.sm : Convert.ToString(request["sm"]);
        }

        /// <summary>
        /// 查询编辑主体
        /// </summary>
        /// <returns></returns>
        public string GetBjzdList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_za_bjzd", "browse", ref strCode, ref strMsg))
                {
                    // An empty filter returns every header row for the operator's yhid.
                    string Filter = "";
                    List<BjzdRecord> modelList = bBzetzabjzd.GetModelFilter(currentOperator.yhid, Filter);
                    // With no rows nothing is appended, so the data part stays empty, yet the call
                    // still reports success.
                    if (modelList.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(modelList));
                    }
                    
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 获取最大bzzdid
        /// </summary>
        /// <returns></returns>
        private string GetBjzdBzzdid()
        {
            string bzzdid = string.Empty;
            // The query takes the single highest bzzdid for the operator's yhid by ordering
            // descending with top 1.
            string Sql = "select top 1 bzzdid from " + DbHelper._ET + ".dbo.bz_et_za_bjzd where yhid='" + currentOperator.yhid + "' order by bzzdid desc";
            var obj = DbHelper.GetSingle(Sql);
            if (obj != null)
            {
                // The stored id is converted to a number, incremented, and padded to two digits
                // when below 10. For example, 07 becomes 8 and then "08", 09 becomes "10", and 99
                // becomes "100". A non-numeric value makes Convert.ToInt32 throw.
                int num = Convert.ToInt32(obj) + 1;
                bzzdid = num < 10 ? "0" + num.ToString() : num.ToString();
            }
            else
            {
                // When the user has no header rows yet, numbering starts at "01".
                bzzdid = "01";
            }
            return bzzdid;
        }
        #endregion

        #region 北京体检标准值模板编辑明细
        /// <summary>
        /// 新增编辑明细
        /// </summary>
        /// <returns></returns>
        public string AddBjzdmx()
        {
            try
            {
                // The detail methods check permissions against the "bz_et_za_bjzdmx" table,
                // separately from the header table.
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_za_bjzdmx", "add", ref strCode, ref strMsg))
                {
                    BjzdmxRecord model = new BjzdmxRecord();
                    model.yhid = currentOperator.yhid;
                    // The new detail id comes from JImportData.GetTableid keyed by the operator's
                    // dwid, never from the request.
                    model.bzzdmxid = JImportData.GetTableid(currentOperator.dwid);
                    model.last_modified = DateTime.Now;
                    // Mapping runs after yhid, id and timestamp are set. BjzdmxModel does not
                    // touch those fields, so the request cannot override them.
                    BjzdmxModel(model);
                    // No data check runs for details. If bzzdid is not sent, the record keeps
                    // whatever default the new BjzdmxRecord has.
                    bBzetzabjzdmx.Add(model);
                    strCode = StatusCode._200;
                    strMsg = "新增成功";
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 修改编辑明细
        /// </summary>
        /// <returns></returns>
        public string UpdateBjzdmx()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_za_bjzdmx", "edit", ref strCode, ref strMsg))
                {
                    string bzzdmxid = request["bzzdmxid"];
                    // As with headers, the lookup is scoped by yhid, so another user's detail id
                    // is reported as missing.
                    var model = bBzetzabjzdmx.GetModel(bzzdmxid, currentOperator.yhid);
                    if(model!=null)
                    {
                        model.last_modified = DateTime.Now;
                        // A bad xh value throws inside the mapping before Update is reached, so
                        // nothing is saved and the exception message is returned.
                        BjzdmxModel(model);
                        bBzetzabjzdmx.Update(model);
                        strCode = StatusCode._200;
                        strMsg = "修改成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 删除编辑明细
        /// </summary>
        /// <returns></returns>
        public string DeleteBjzdmx()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_za_bjzdmx", "delete", ref strCode, ref strMsg))
                {
                    string bzzdmxid = request["bzzdmxid"];
                    // The existence check runs before the delete so that a missing or foreign id
                    // produces "数据不存在" instead of a silent success.
                    var model = bBzetzabjzdmx.GetModel(bzzdmxid, currentOperator.yhid);
                    if (model != null)
                    {
                        bBzetzabjzdmx.Delete(bzzdmxid, currentOperator.yhid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="model"></param>
        private void BjzdmxModel(BjzdmxRecord model)
        {
            // Because bzzdid is mapped on update too, sending a different bzzdid moves an existing
            // detail to another header.
            model.bzzdid = request["bzzdid"] == null ? model.bzzdid : Convert.ToString(request["bzzdid"]);
            // xh keeps its stored value when absent or empty. A non-integer such as "a" makes
            // Convert.ToInt32 throw a FormatException, which the caller's catch reports.
            model.xh = (request["xh"] != null && !string.IsNullOrEmpty(request["xh"])) ? Convert.ToInt32(request["xh"]) : model.xh;
            model.zd = request["zd"] == null ? model.zd : Convert.ToString(request["zd"]);
        }

        /// <summary>
        /// 查询编辑明细
        /// </summary>
        /// <returns></returns>
        public string GetBjzdmxList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_za_bjzdmx", "browse", ref strCode, ref strMsg))
                {
                    string bzzdid = request["bzzdid"];
                    // The bzzdid filter is escaped with SqlText, and the rows come back sorted by
                    // xh for display order.
                    string Filter = " and bzzdid='" + SqlText(bzzdid) + "' order by xh";
                    List<BjzdmxRecord> modelList = bBzetzabjzdmx.GetModelFilter(currentOperator.yhid,Filter);
                    if (modelList.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(modelList));
                    }
                    
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        #endregion

        #region 项目设置相关
        #region 模板
        /// <summary>
        /// 新增项目模板
        /// </summary>
        /// <returns></returns>
        public string AddHyjcmb()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_et_hyjc_mb", "add", ref strCode, ref strMsg))
                {
                    HyjcmbRecord model = new HyjcmbRecord();
                    model.yhid = this.currentOperator.yhid;
                    // Like the detail ids, the template id is generated from the operator's dwid.
                    model.mbid = JImportData.GetTableid(this.currentOperator.dwid);
                    HyjcmbModel(model);
                    // The creator fields, date, dwid and status are set after HyjcmbModel. That
                    // mapping never writes them, so they always come from the current operator.
                    model.cjczyid = this.currentOperator.ryid;
                    model.cjczyxm = this.currentOperator.xm;
                    model.cjrq = DateTime.Now;
                    model.dwid = this.currentOperator.dwid;
                    model.zt = 0;
                    // Validation runs only after every field is filled. An empty result means
                    // valid, and anything else is the combined error text returned to the client
                    // with nothing saved.
                    string model_errMsg = HyjcmbDataCheck(model);
                    if (string.IsNullOrEmpty(model_errMsg))
                    {
                        bDmethyjcmb.Add(model);
                        strCode = StatusCode._200;
                        strMsg = "新增成功";
                    }
                    else
                    {
                        strMsg = model_errMsg;
                    }
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }

            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 修改项目模板
        /// </summary>
        /// <returns></returns>
        public string UpdateHyjcmb()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_et_hyjc_mb", "edit", ref strCode, ref strMsg))
                {
                    string mbid = request["mbid"];
                    // This business object takes yhid first and the id second, the reverse of the
                    // bjzd and bjzdmx GetModel calls above.
                    var model = bDmethyjcmb.GetModel(this.currentOperator.yhid, mbid);
                    if (model != null)
                    {
                        // On update the stored creator fields and status are kept, and
                        // HyjcmbDataCheck is run again against them together with the newly mapped
                        // values.
                        HyjcmbModel(model);
                        string model_errMsg = HyjcmbDataCheck(model);
                        if (string.IsNullOrEmpty(model_errMsg))
                        {
                            bDmethyjcmb.Update(model);
                            strCode = StatusCode._200;
                            strMsg = "修改成功";
                        }
                        else
                        {
                            strMsg = model_errMsg;
                        }
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 删除项目模板
        /// </summary>
        /// <returns></returns>
        public string DeleteHyjcmb()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_et_hyjc_mb", "delete", ref strCode, ref strMsg))
                {
                    string mbid = request["mbid"];
                    var model = bDmethyjcmb.GetModel(this.currentOperator.yhid, mbid);
                    if (model != null)
                    {
                        // Only the template row is removed here. Its detail rows in
                        // dm_et_hyjc_mbmx are not touched by this method.
                        bDmethyjcmb.Delete(this.currentOperator.yhid, mbid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="model"></param>
        private void HyjcmbModel(HyjcmbRecord model)
        {
            model.dm = request["dm"] == null ? model.dm : Convert.ToString(request["dm"]);
            model.mbmc = request["mbmc"] == null ? model.mbmc : Convert.ToString(request["mbmc"]);
            model.mblb = request["mblb"] == null ? model.mblb : Convert.ToString(request["mblb"]);
            model.mblb_mc = request["mblb_mc"] == null ? model.mblb_mc : Convert.ToString(request["mblb_mc"]);
            // gy is converted with Convert.ToBoolean, which accepts "true" or "false" in any
            // letter case. Values such as "1" throw a FormatException, and an empty value keeps
            // the stored flag.
            model.gy = (request["gy"] != null && !string.IsNullOrEmpty(request["gy"])) ? Convert.ToBoolean(request["gy"]) : model.gy;
            // bz is assigned without conversion and is checked only for null, so an empty string
            // clears it.
            model.bz = request["bz"] != null ? request["bz"] : model.bz;
        }

        /// <summary>
        /// 查询项目模板
        /// </summary>
        /// <returns></returns>
        public string GetHyjcmbList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_et_hyjc_mb", "browse", ref strCode, ref strMsg))
                {
                    string Filter = string.Empty;
                    List<HyjcmbRecord> modelList = bDmethyjcmb.GetModelFilter(this.currentOperator.yhid, Filter);
                    if (modelList.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(modelList));
                    }

                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// dm_et_hyjc_mb数据验证
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string HyjcmbDataCheck(HyjcmbRecord model)
        {
            // Every failing rule appends its message with no separator. For example, a missing
            // mbmc and a missing mblb give two messages joined into one string.
            StringBuilder model_strMsg = new StringBuilder();
            if (string.IsNullOrEmpty(model.cjczyid))
            {
                model_strMsg.Append("创建人id不能为空!");
            }
            if (string.IsNullOrEmpty(model.cjczyxm))
            {
                model_strMsg.Append("创建人不能为空!");
            }
            // Non-nullable fields are checked against the sentinel values in DefaultValue rather
            // than against null.
            if (model.cjrq == DefaultValue.DefaultValueForNullDate)
            {
                model_strMsg.Append("创建日期不能为空!");
            }
            if (string.IsNullOrEmpty(model.dwid))
            {
                model_strMsg.Append("dwid不能为空!");
            }
            if (string.IsNullOrEmpty(model.mbid))
            {
                model_strMsg.Append("mbid不能为空!");
            }
            if (string.IsNullOrEmpty(model.mblb))
            {
                model_strMsg.Append("模板类别不能为空!");
            }
            if (string.IsNullOrEmpty(model.mblb_mc))
            {
                model_strMsg.Append("模板类别名称不能为空!");
            }
            if (string.IsNullOrEmpty(model.mbmc))
            {
                model_strMsg.Append("模板名称不能为空!");
            }
            if (string.IsNullOrEmpty(model.yhid))
            {
                model_strMsg.Append("yhid不能为空!");
            }
            // zt is compared with the byte sentinel, and AddHyjcmb sets zt to 0 before this check
            // runs.
            if (model.zt == DefaultValue.DefaultValueForByte)
            {
                model_strMsg.Append("状态不能为空!");
            }
            return model_strMsg.ToString();
        }
        #endregion

        #region 模板明细
        /// <summary>
        /// 新增项目模板明细
        /// </summary>
        /// <returns></returns>
        public string AddHyjcmbmx()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_et_hyjc_mbmx", "add", ref strCode, ref strMsg))
                {
                    ArrayList list = new ArrayList();
                    string mbid = request["mbid"];
                    string arrList = request["arrList"];
                    // A missing or empty arrList becomes an empty array. Malformed JSON makes
                    // JArray.Parse throw, and the catch reports the error.
                    JArray jarr = string.IsNullOrEmpty(arrList) ? new JArray() : JArray.Parse(arrList);
                    // Sort order starts at 1 and follows the order of the posted array.
                    Int16 px = 1;
                    // When no items are posted, nothing is queued or executed, existing details
                    // stay as they are, and this method does not set strCode to 200.
                    if(!string.IsNullOrEmpty(arrList) && jarr.Count>0)
                    {
                        // Soft-delete statements for every current detail of the template are
                        // queued before the inserts, so the posted array replaces the whole list.
                        DeleteAllHyjcmbmx(list, mbid);
                        // Each array element must be a JSON object. Any other element makes the
                        // foreach cast throw, and nothing has been executed by then.
                        foreach (JObject jobj in jarr)
                        {
                            HyjcmbmxRecord model = new HyjcmbmxRecord();
                            model.yhid = this.currentOperator.yhid;
                            model.sjid = JImportData.GetTableid(this.currentOperator.dwid);
                            model.mbid = mbid;
                            // An element without xmid makes the indexer return null, and the
                            // ToString call then throws before any statement runs.
                            model.xmid = jobj["xmid"].ToString();
                            model.sx = px;
                            model.ty = false;
                            model.zt = 0;
                            model.scrq = DateTime.Now;
                            model.scczyxm = this.currentOperator.xm;
                            list.Add(bDmethyjcmbmx.AddSql(model));
                            // For example, posting two items gives them sx values 1 and 2, and
                            // sjid values from GetTableid.
                            px += 1;
                        }
                        // All queued soft deletes and inserts run in one transaction, so a failing
                        // insert does not leave the old list marked deleted on its own.
                        DbHelper.ExecuteSqlTran(list);
                        strCode = StatusCode._200;
                        strMsg = "新增成功";
                    }
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 删除某模板下得所有明细
        /// </summary>
        /// <returns></returns>
        private void DeleteAllHyjcmbmx(ArrayList list,string mbid)
        {
            // The filter matches every detail of the template regardless of zt, so rows already
            // marked are queued and rewritten with zt 1 again.
            List<HyjcmbmxRecord> modelList = bDmethyjcmbmx.GetModelFilter(this.currentOperator.yhid, " and mbid='" + SqlText(mbid) + "'");
            if (modelList.Count > 0)
            {
                foreach (var model in modelList)
                {
                    // zt 1 marks the row as removed. GetHyjcmbmxArr lists only zt=0 rows, so
                    // marked rows disappear from listings but stay in the table.
                    model.zt = 1;
                    list.Add(bDmethyjcmbmx.UpdateSql(model));
                }
            }
        }

        /// <summary>
        /// 删除某模板下的某明细
        /// </summary>
        /// <returns></returns>
        public string DeleteHyjcmbmx()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_et_hyjc_mbmx", "delete", ref strCode, ref strMsg))
                {
                    string sjid = request["sjid"];
                    var model = bDmethyjcmbmx.GetModel(this.currentOperator.yhid, sjid);
                    if (model != null)
                    {
                        // This is a physical delete, unlike AddHyjcmbmx, which only marks rows
                        // with zt, and DisableHyjcmbmx, which only sets ty.
                        bDmethyjcmbmx.Delete(this.currentOperator.yhid, sjid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 停用某模板下的某明细
        /// </summary>
        /// <returns></returns>
        public string DisableHyjcmbmx()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_et_hyjc_mbmx", "edit", ref strCode, ref strMsg))
                {
                    string sjid = request["sjid"];
                    var model = bDmethyjcmbmx.GetModel(this.currentOperator.yhid, sjid);
                    if (model != null)
                    {
                        // ty is set while zt stays 0. GetHyjcmbmxArr filters only on zt, so a
                        // disabled detail is still listed with ty true.
                        model.ty = true;
                        bDmethyjcmbmx.Update(model);
                        strCode = StatusCode._200;
                        strMsg = "停用成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 查询检查项目
        /// </summary>
        /// <returns></returns>
        public string GetHyjcxmList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_hyjcxm", "browse", ref strCode, ref strMsg))
                {
                    // The item search is narrowed by the optional lb1 and mc request values. With
                    // neither given, all items for the user are returned.
                    string Filter = HyjcmbmxFilter(request["lb1"], request["mc"]);
                    List<HyjcxmRecord> modelList = bDmhyjcxm.GetModelFilter(this.currentOperator.yhid, Filter);
                    if (modelList.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(modelList));
                    }

                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 查询模板明细
        /// </summary>
        /// <returns></returns>
        public string GetHyjcmbmxList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_et_hyjc_mbmx", "browse", ref strCode, ref strMsg))
                {
                    string mbid = request["mbid"];
                    // The details come back as a JArray of joined rows rather than typed records,
                    // and they are serialized as they are.
                    JArray modelArr = GetHyjcmbmxArr(mbid);
                    if (modelArr.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(modelArr));
                    }

                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 查询检查项目的关联条件
        /// </summary>
        /// <param name="lb1"></param>
        /// <returns></returns>
        private string HyjcmbmxFilter(string lb1,string mc)
        {
            string Filter = string.Empty;
            if (!string.IsNullOrEmpty(lb1))
            {
                // This is a prefix match; for example, lb1 "ab" gives " and lb1 like 'ab%'".
                // SqlText escapes only quotes, so % or _ typed by the user still act as LIKE
                // wildcards.
                Filter += " and lb1 like '"+SqlText(lb1) + "%'";
            }
            if (!string.IsNullOrEmpty(mc))
            {
                Filter += " and mc like '" + SqlText(mc) + "%'";
            }
            return Filter;
        }

        /// <summary>
        /// 获取某模板的明细和检查项目
        /// </summary>
        /// <returns></returns>
        private JArray GetHyjcmbmxArr(string mbid)
        {
            // Each template detail is joined to its inspection item to add the item's bzz, zfw and
            // mc columns. Only rows with zt=0 on both sides are kept, and the yhid condition
            // applies to the detail table.
            string Sql = "select mbmx.*,xm.bzz,xm.zfw,xm.mc"
                        + " from " + DbHelper._ET + ".dbo.dm_et_hyjc_mbmx mbmx"
                        + " inner join " + DbHelper._DM + ".dbo.dm_hyjcxm xm on mbmx.xmid=xm.xmid"
                        + " where mbmx.mbid='" + SqlText(mbid) + "' and mbmx.zt=0 and xm.zt=0 and mbmx.zt=0 and mbmx.yhid='"+currentOperator.yhid+"'";
            // QueryArr runs the SQL directly and returns the result rows as a JArray.
            return DbHelper.QueryArr(Sql);
        }
        #endregion
        #endregion

        #region 调价原因设置
        /// <summary>
        /// 调价原因修改保存
        /// </summary>
        /// <returns></returns>
        public string UpdateTjyysz()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(this.currentOperator, "dm_etbj_tjyyb", "edit", ref strCode, ref strMsg))
                {
                    // The settings record is read by the fixed key "ettjyy" together with yhid, so
                    // each user has one record. There is no add path here, so a user without the
                    // record gets "数据不存在".
                    var model = bDmetbjtjyyb.GetModel("ettjyy", this.currentOperator.yhid);
                    if (model != null)
                    {
                        TjyyszModel(model);
                        string model_strMsg = TjyyszDataCheck(model);
                        // Validation failures return the combined message and leave the stored
                        // record unchanged.
                        if (string.IsNullOrEmpty(model_strMsg))
                        {
                            bDmetbjtjyyb.Update(model);
                            strCode = StatusCode._200;
                            strMsg = "修改成功";
                        }
                        else
                        {
                            strMsg = model_strMsg;
                        }
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 查询调价原因设置
        /// </summary>
        /// <returns></returns>
        public string GetTjyyszInfo()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_etbj_tjyyb", "browse", ref strCode, ref strMsg))
                {
                    // The same fixed key is used as in UpdateTjyysz. When no record exists, the
                    // call still reports success with no data.
                    var model = bDmetbjtjyyb.GetModel("ettjyy", this.currentOperator.yhid);
                    if (model != null)
                    {
                        // A single object is serialized here, not a list as in the other Get
                        // methods.
                        json.Append(JsonConvert.SerializeObject(model));
                    }

                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception e)
            {
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="model"></param>
        private void TjyyszModel(TjyyRecord model)
        {
            // Day counts are converted with Convert.ToByte, so only 0 to 255 is accepted. A value
            // such as 256 throws an OverflowException and nothing is saved.
            model.jsts_tq = (request["jsts_tq"] != null && !string.IsNullOrEmpty(request["jsts_tq"]))? Convert.ToByte(request["jsts_tq"]) : model.jsts_tq;
            model.txts_tq = (request["txts_tq"] != null && !string.IsNullOrEmpty(request["txts_tq"]))? Convert.ToByte(request["txts_tq"]) : model.txts_tq;
            model.txts_tc = (request["txts_tc"] != null && !string.IsNullOrEmpty(request["txts_tc"]))? Convert.ToByte(request["txts_tc"]) : model.txts_tc;
            // Each y flag keeps its stored value when absent or empty, and otherwise must be a
            // Convert.ToBoolean string such as "true".
            model.y1 = (request["y1"] != null && !string.IsNullOrEmpty(request["y1"]))? Convert.ToBoolean(request["y1"]) : model.y1;
            model.y2 = (request["y2"] != null && !string.IsNullOrEmpty(request["y2"]))? Convert.ToBoolean(request["y2"]) : model.y2;
            model.y3 = (request["y3"] != null && !string.IsNullOrEmpty(request["y3"]))? Convert.ToBoolean(request["y3"]) : model.y3;
            model.y4 = (request["y4"] != null && !string.IsNullOrEmpty(request["y4"]))? Convert.ToBoolean(request["y4"]) : model.y4;
            model.y5 = (request["y5"] != null && !string.IsNullOrEmpty(request["y5"]))? Convert.ToBoolean(request["y5"]) : model.y5;
            model.y6 = (request["y6"] != null && !string.IsNullOrEmpty(request["y6"]))? Convert.ToBoolean(request["y6"]) : model.y6;
            model.y7 = (request["y7"] != null && !string.IsNullOrEmpty(request["y7"]))? Convert.ToBoolean(request["y7"]) : model.y7;
            model.y8 = (request["y8"] != null && !string.IsNullOrEmpty(request["y8"]))? Convert.ToBoolean(request["y8"]) : model.y8;
            model.y9 = (request["y9"] != null && !string.IsNullOrEmpty(request["y9"]))? Convert.ToBoolean(request["y9"]) : model.y9;
            model.y10 = (request["y10"] != null && !string.IsNullOrEmpty(request["y10"]))? Convert.ToBoolean(request["y10"]) : model.y10;
            model.y11 = (request["y11"] != null && !string.IsNullOrEmpty(request["y11"]))? Convert.ToBoolean(request["y11"]) : model.y11;
            model.y12 = (request["y12"] != null && !string.IsNullOrEmpty(request["y12"]))? Convert.ToBoolean(request["y12"]) : model.y12;
            model.y13 = (request["y13"] != null && !string.IsNullOrEmpty(request["y13"]))? Convert.ToBoolean(request["y13"]) : model.y13;
            model.y14 = (request["y14"] != null && !string.IsNullOrEmpty(request["y14"]))? Convert.ToBoolean(request["y14"]) : model.y14;
            model.y15 = (request["y15"] != null && !string.IsNullOrEmpty(request["y15"]))? Convert.ToBoolean(request["y15"]) : model.y15;
            model.y16 = (request["y16"] != null && !string.IsNullOrEmpty(request["y16"]))? Convert.ToBoolean(request["y16"]) : model.y16;
            model.y17 = (request["y17"] != null && !string.IsNullOrEmpty(request["y17"]))? Convert.ToBoolean(request["y17"]) : model.y17;
            model.y18 = (request["y18"] != null && !string.IsNullOrEmpty(request["y18"]))? Convert.ToBoolean(request["y18"]) : model.y18;
            model.y19 = (request["y19"] != null && !string.IsNullOrEmpty(request["y19"]))? Convert.ToBoolean(request["y19"]) : model.y19;
            model.y20 = (request["y20"] != null && !string.IsNullOrEmpty(request["y20"]))? Convert.ToBoolean(request["y20"]) : model.y20;
            model.y21 = (request["y21"] != null && !string.IsNullOrEmpty(request["y21"]))? Convert.ToBoolean(request["y21"]) : model.y21;
            model.y22 = (request["y22"] != null && !string.IsNullOrEmpty(request["y22"]))? Convert.ToBoolean(request["y22"]) : model.y22;
            model.y23 = (request["y23"] != null && !string.IsNullOrEmpty(request["y23"]))? Convert.ToBoolean(request["y23"]) : model.y23;
            model.y24 = (request["y24"] != null && !string.IsNullOrEmpty(request["y24"]))? Convert.ToBoolean(request["y24"]) : model.y24;
            model.y25 = (request["y25"] != null && !string.IsNullOrEmpty(request["y25"]))? Convert.ToBoolean(request["y25"]) : model.y25;
            model.y26 = (request["y26"] != null && !string.IsNullOrEmpty(request["y26"]))? Convert.ToBoolean(request["y26"]) : model.y26;
            model.y27 = (request["y27"] != null && !string.IsNullOrEmpty(request["y27"]))? Convert.ToBoolean(request["y27"]) : model.y27;
            model.y28 = (request["y28"] != null && !string.IsNullOrEmpty(request["y28"]))? Convert.ToBoolean(request["y28"]) : model.y28;
            model.y29 = (request["y29"] != null && !string.IsNullOrEmpty(request["y29"]))? Convert.ToBoolean(request["y29"]) : model.y29;
            model.y30 = (request["y30"] != null && !string.IsNullOrEmpty(request["y30"]))? Convert.ToBoolean(request["y30"]) : model.y30;
            model.y31 = (request["y31"] != null && !string.IsNullOrEmpty(request["y31"]))? Convert.ToBoolean(request["y31"]) : model.y31;
            model.y32 = (request["y32"] != null && !string.IsNullOrEmpty(request["y32"]))? Convert.ToBoolean(request["y32"]) : model.y32;
            model.y33 = (request["y33"] != null && !string.IsNullOrEmpty(request["y33"]))? Convert.ToBoolean(request["y33"]) : model.y33;
            model.y34 = (request["y34"] != null && !string.IsNullOrEmpty(request["y34"]))? Convert.ToBoolean(request["y34"]) : model.y34;
            model.y35 = (request["y35"] != null && !string.IsNullOrEmpty(request["y35"]))? Convert.ToBoolean(request["y35"]) : model.y35;
            model.y36 = (request["y36"] != null && !string.IsNullOrEmpty(request["y36"]))? Convert.ToBoolean(request["y36"]) : model.y36;
            // After y36 the keys read are y42 through y84 in steps of 6. A posted key outside this
            // list is ignored.
            model.y42 = (request["y42"] != null && !string.IsNullOrEmpty(request["y42"]))? Convert.ToBoolean(request["y42"]) : model.y42;
            model.y48 = (request["y48"] != null && !string.IsNullOrEmpty(request["y48"]))? Convert.ToBoolean(request["y48"]) : model.y48;
            model.y54 = (request["y54"] != null && !string.IsNullOrEmpty(request["y54"]))? Convert.ToBoolean(request["y54"]) : model.y54;
            model.y60 = (request["y60"] != null && !string.IsNullOrEmpty(request["y60"]))? Convert.ToBoolean(request["y60"]) : model.y60;
            model.y66 = (request["y66"] != null && !string.IsNullOrEmpty(request["y66"]))? Convert.ToBoolean(request["y66"]) : model.y66;
            model.y72 = (request["y72"] != null && !string.IsNullOrEmpty(request["y72"]))? Convert.ToBoolean(request["y72"]) : model.y72;
            model.y78 = (request["y78"] != null && !string.IsNullOrEmpty(request["y78"]))? Convert.ToBoolean(request["y78"]) : model.y78;
            model.y84 = (request["y84"] != null && !string.IsNullOrEmpty(request["y84"]))? Convert.ToBoolean(request["y84"]) : model.y84;
        }

        /// <summary>
        /// dm_etbj_tjyyb数据验证
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string TjyyszDataCheck(TjyyRecord model)
        {
            StringBuilder model_strMsg = new StringBuilder();
            // Each day count is compared with the byte sentinel in DefaultValue, and every failing
            // rule appends its message to one combined result.
            if (model.txts_tc == DefaultValue.DefaultValueForByte)
            {
                model_strMsg.Append("预约提示-延迟天数不能为空!");
            }
            if (model.txts_tq == DefaultValue.DefaultValueForByte)
            {
                model_strMsg.Append("预约提示-提前天数不能为空!");
            }
            if (model.jsts_tq == DefaultValue.DefaultValueForByte)
            {
                model_strMsg.Append("预约计算-提前天数不能为空!");
            }
            return model_strMsg.ToString();
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Null is returned as null. When concatenated into a filter it becomes an empty
            // string, giving for example bzzdid=''. Otherwise each quote is doubled, so a'b
            // becomes a''b.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
