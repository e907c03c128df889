/*
 * Serves request handlers for dm_dxpt_zsk and sj_jtet_yey records, and read-only lists of
 * dm_etzqfz_wsxmdm and dm_etzqfz_wspfff rows. Every public handler has the same shape.
 * bLoginCzy.AppCheckOperator checks currentOperator against a table name and an action and fills
 * strCode and strMsg by reference. Only when that check passes does the handler read request
 * fields, call the matching business object, and set the success code and message. Handlers share
 * the class's request, currentOperator, strCode, strMsg and json members, and any exception
 * becomes the message text. Each handler returns CallBackCode, with json minus its trailing comma
 * under the key "data".
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using db;
using JGeneral;
using BusinessLayer;
using JDBGeneral;
using eroStandComm;

namespace App.Etbj {
    public partial class CheckupRecordHandler {

        /// <summary>
        /// Creates a dm_dxpt_zsk row for the operator's yhid under the requested lbid, with sjid
        /// generated from the existing rows of that lbid.
        /// </summary>
        public string AddDxptzsk() {
            try {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_dxpt_zsk", "add", ref strCode, ref strMsg)) {
                    dm_dxpt_zsk model = new dm_dxpt_zsk();
                    model.yhid = currentOperator.yhid;
                    model.lbid = Convert.ToString(request["lbid"]);
                    // The sjid must be computed before DxptzskModel and the check, because
                    // DxptzskDataCheck rejects an empty sjid.
                    model.sjid = GetDxptzskId(model.lbid);
                    // Request fields are copied after the keys are set. The fixed values below
                    // (zt, bbh, last_modified) are assigned afterwards, so the request cannot
                    // change them.
                    DxptzskModel(model);
                    model.zt = 0;
                    model.bbh = DateTime.Now;
                    model.last_modified = DateTime.Now;
                    // An empty string from the check means every rule passed. Otherwise all
                    // failing messages arrive joined together and are returned as strMsg, with
                    // strCode left as the permission check set it.
                    string msg = DxptzskDataCheck(model, 1);
                    if (string.IsNullOrEmpty(msg)) {
                        bDmdxptzsk.Add(model);
                        strCode = StatusCode._200;
                        strMsg = "新增成功";
                    }
                    else {
                        strMsg = msg;
                    }
                }
            }
            catch (Exception ex) {
                // Errors are caught here, including a FormatException or OverflowException from a
                // bad numeric field in DxptzskModel. The message is passed through ReplaceAll
                // before it becomes strMsg.
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        public string UpdateDxptzsk() {
            try {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_dxpt_zsk", "edit", ref strCode, ref strMsg)) {
                    string sjid = request["sjid"];
                    // The lookup uses both sjid and the operator's yhid, so only rows belonging to
                    // the current yhid can be edited.
                    dm_dxpt_zsk model = bDmdxptzsk.GetModel(sjid, currentOperator.yhid);
                    if (model != null) {
                        #region 变量申明
                        // Only request fields that are present overwrite the loaded values. sjid,
                        // lbid, yhid, zt and bbh keep their stored values.
                        DxptzskModel(model);
                        model.last_modified = DateTime.Now;
                        string msg = DxptzskDataCheck(model, 2);
                        #endregion
                        //验证成功后对数据进行修改
                        if (string.IsNullOrEmpty(msg)) {
                            bDmdxptzsk.Update(model);
                            strCode = StatusCode._200;
                            strMsg = "修改成功";
                        }
                        else {
                            strMsg = msg;
                        }
                    }
                    else {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception ex) {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// Sets the ty flag of one dm_dxpt_zsk row from the request's "ty" value and stamps
        /// last_modified.
        /// </summary>
        public string DisableDxptzsk() {
            try {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_dxpt_zsk", "edit", ref strCode, ref strMsg)) {
                    string sjid = request["sjid"];
                    bool state = false;
                    dm_dxpt_zsk dxptzsk = null;
                    string verifyResult = VerifyDisable(sjid, request["ty"], out state, out dxptzsk);
                    if (!string.IsNullOrEmpty(verifyResult)) {
                        strMsg = verifyResult;
                        // Returns early with the validation message. No row is written, and
                        // strCode keeps the value the permission check gave it.
                        return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
                    }//验证并赋值
                    dxptzsk.ty = state;
                    dxptzsk.last_modified = DateTime.Now;
                    bDmdxptzsk.Update(dxptzsk);
                    strCode = StatusCode._200;
                    strMsg = "操作成功";
                }
            }
            catch (Exception ex) {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// Returns an empty string when ty parses as a bool and the row exists. Both checks always
        /// run, so when both fail, the not-found message replaces the format message. When parsing
        /// fails, state is false.
        /// </summary>
        private string VerifyDisable(string sjid, string ty, out bool state, out dm_dxpt_zsk dxptzsk) {
            string msg = string.Empty;
            // bool.TryParse accepts only "true" or "false", case-insensitive and with surrounding
            // whitespace allowed. An input such as "1" or null fails.
            if (!bool.TryParse(ty, out state)) {
                msg = "停用状态为空或格式不正确!";
            }

            dxptzsk = bDmdxptzsk.GetModel(sjid, currentOperator.yhid);
            if (dxptzsk == null) {
                msg = "数据不存在";
            }

            return msg;
        }

        public string DeleteDxptzsk() {
            try {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_dxpt_zsk", "delete", ref strCode, ref strMsg)) {
                    string sjid = request["sjid"];
                    // The row is loaded first only to tell "not found" apart from a successful
                    // delete. The delete itself is scoped by sjid and yhid.
                    dm_dxpt_zsk model = bDmdxptzsk.GetModel(sjid, currentOperator.yhid);
                    if (model != null) {
                        bDmdxptzsk.Delete(sjid, currentOperator.yhid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    }
                    else {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception ex) {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 从请求读取数据写入model
        /// </summary>
        /// <param name="model"></param>
        private void DxptzskModel(dm_dxpt_zsk model) {
            // Each numeric field changes only when its request value is non-empty. For example,
            // nl_s "3" sets 3, while a missing or "" nl_s keeps the existing value. A value
            // outside the Int16 range throws, and rl alone is parsed as Int32.
            model.nl_s = request["nl_s"] != null && !string.IsNullOrEmpty(request["nl_s"]) ? System.Convert.ToInt16(request["nl_s"]) : model.nl_s;
            model.nl_y = request["nl_y"] != null && !string.IsNullOrEmpty(request["nl_y"]) ? System.Convert.ToInt16(request["nl_y"]) : model.nl_y;
            model.yl = request["yl"] != null && !string.IsNullOrEmpty(request["yl"]) ? System.Convert.ToInt16(request["yl"]) : model.yl;
            model.zl = request["zl"] != null && !string.IsNullOrEmpty(request["zl"]) ? System.Convert.ToInt16(request["zl"]) : model.zl;
            model.rl = request["rl"] != null && !string.IsNullOrEmpty(request["rl"]) ? System.Convert.ToInt32(request["rl"]) : model.rl;
            model.xh = request["xh"] != null && !string.IsNullOrEmpty(request["xh"]) ? System.Convert.ToInt16(request["xh"]) : model.xh;
            // xx is tested only for null, so an empty xx overwrites the stored text with "".
            // DxptzskDataCheck then rejects that empty text.
            model.xx = request["xx"] != null ? System.Convert.ToString(request["xx"]) : model.xx;
        }

        public string GetDxptzskList() {
            try {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_dxpt_zsk", "browse", ref strCode, ref strMsg)) {
                    string lbid = request["lbid"];
                    // The fragment starts with " and" and carries its own order by clause: by
                    // nl_s, then nl_y, then yl, then xh.
                    string strWhere = " and lbid='" + SqlText(lbid) + "'" + "  order by nl_s,nl_y,yl,xh";
                    List<dm_dxpt_zsk> zskList = bDmdxptzsk.GetModelFilter(currentOperator.yhid, strWhere);
                    // An empty list leaves json empty, yet the call still reports success with
                    // empty data.
                    if (zskList.Count > 0) {
                        json.Append(JsonConvert.SerializeObject(zskList));
                    }
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex) {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 验证写入model的数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string DxptzskDataCheck(dm_dxpt_zsk model, byte type) {
            // This local StringBuilder shadows the class's strMsg field. Messages are appended
            // without separators, so several failures come out as one run-on string.
            StringBuilder strMsg = new StringBuilder();

            // A field counts as missing when it still equals the library's default marker value,
            // not when it is null.
            if (model.bbh == DefaultValue.DefaultValueForNullDate) {
                strMsg.Append("-不能为空!");
            }
            if (model.last_modified == DefaultValue.DefaultValueForNullDate) {
                strMsg.Append("更新日期不能为空!");
            }
            if (string.IsNullOrEmpty(model.sjid)) {
                strMsg.Append("sjid不能为空!");
            }
            if (string.IsNullOrEmpty(model.xx)) {
                strMsg.Append("消息内容不能为空!");
            }
            if (string.IsNullOrEmpty(model.yhid)) {
                strMsg.Append("yhid不能为空!");
            }
            if (model.zt == DefaultValue.DefaultValueForByte) {
                strMsg.Append("删除状态不能为空!");
            }
            return strMsg.ToString();
        }

        /// <summary>
        /// 获取sjid
        /// </summary>
        /// <returns></returns>
        private string GetDxptzskId(string lbid) {
            // Builds the next sjid from the highest existing sjid for this yhid and lbid. The
            // result is padded with leading zeros to the old length, for example "001005" becomes
            // 1006 and then "001006". PadLeft never shortens, so "999" becomes "1000".
            string sjid = string.Empty;
            string sql = "select top 1 sjid from " + DbHelper._ET + ".dbo.dm_dxpt_zsk where yhid='" + currentOperator.yhid + "' and lbid='" + SqlText(lbid) + "' order by sjid desc";
            // The found value must parse as an Int32, or Convert.ToInt32 throws and AddDxptzsk
            // reports the exception message.
            object obj = JDBGeneral.DbHelper.GetSingle(sql);
            if (obj != null) {
                int lsh = Convert.ToInt32(obj) + 1;
                sjid = lsh.ToString().PadLeft(obj.ToString().Length, '0');
            }
            else {
                // For the first row of an lbid, the sjid is lbid followed by "001". For example,
                // lbid "12" gives "12001".
                sjid = lbid + "001";
            }
            return sjid;
        }

        /// <summary>
        /// 验证是否重复
        /// </summary>
        /// <param name="nl_s"></param>
        /// <param name="nl_y"></param>
        /// <param name="yl"></param>
        /// <returns></returns>
        private bool VerifyDxptzsk(short nl_s, short nl_y, short yl) {
            // Returns true when any row with zt=0 for the current yhid has the same nl_s, nl_y and
            // yl. GetSingle reads only the first column of the first row.
            bool result = false;
            string sql = string.Format("select  sjid from {0}.dbo.dm_dxpt_zsk where  zt=0 and yhid='{1}' and nl_s={2} and nl_y={3} and yl={4}", DbHelper._ET, currentOperator.yhid, nl_s, nl_y, yl);
            object obj = DbHelper.GetSingle(sql);
            if (obj != null) {
                result = true;
            }
            return result;
        }

        public string GetCyxmList() {
            try {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_etzqfz_wsxmdm", "browse", ref strCode, ref strMsg)) {
                    string lbid = request["lbid"];
                    string strWhere = "";
                    // The filter is empty, so every dm_etzqfz_wsxmdm row visible for the
                    // operator's yhid is returned.
                    List<dm_etzqfz_wsxmdm> zskList = bDmetzqfzwsxmdm.GetModelFilter(currentOperator.yhid, strWhere);
                    if (zskList.Count > 0) {
                        json.Append(JsonConvert.SerializeObject(zskList));
                    }
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex) {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        public string GetPfffList() {
            try {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_etzqfz_wspfff", "browse", ref strCode, ref strMsg)) {
                    string xmid = request["xmid"];
                    // Returns the dm_etzqfz_wspfff rows of one xmid, ordered by th.
                    string strWhere = " and xmid='" + SqlText(xmid) + "'" + "  order by th";
                    List<dm_etzqfz_wspfff> zskList = bDmetzqfzwspfff.GetModelFilter(currentOperator.yhid, strWhere);
                    if (zskList.Count > 0) {
                        json.Append(JsonConvert.SerializeObject(zskList));
                    }
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex) {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public string AddJtetyey() {
            try {
                if (bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_yey", "add", ref strCode, ref strMsg)) {
                    sj_jtet_yey model = new sj_jtet_yey();
                    //赋值
                    model.yhid = currentOperator.yhid;
                    // yeyid comes from GetTableid, seeded with the operator's dwid, and nf is the
                    // current year as text, such as "2024". Both are set before JtetyeyModel runs.
                    model.yeyid = JDBGeneral.JImportData.GetTableid(currentOperator.dwid);
                    model.nf = System.DateTime.Now.Year.ToString();
                    JtetyeyModel(model);
                    // dwid, zt, the creator fields, cjrq and last_modified are assigned after
                    // JtetyeyModel, so request data cannot override them.
                    model.dwid = currentOperator.dwid;
                    model.zt = 0;
                    model.cjczyid = currentOperator.czyid;
                    model.cjczyxm = currentOperator.xm;
                    model.cjrq = DateTime.Now;
                    model.last_modified = System.DateTime.Now;
                    //验证
                    string msg = JtetyeyDataCheck(model);
                    //验证成功后对数据进行增加
                    if (string.IsNullOrEmpty(msg)) {
                        bSjjtetyey.Add(model);
                        // The saved model is serialized into json. This is the only add handler
                        // here that returns the created record.
                        json.Append(JsonConvert.SerializeObject(model));
                        strCode = StatusCode._200;
                        strMsg = "新增成功";
                    }
                    else {
                        strMsg = msg;
                    }
                }
            }
            catch (Exception ex) {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        public string UpdateJtetyey() {
            try {
                if (bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_yey", "edit", ref strCode, ref strMsg)) {
                    string yeyid = request["yeyid"];
                    // The lookup's argument order is (yhid, yeyid), the reverse of the dm_dxpt_zsk
                    // GetModel calls.
                    sj_jtet_yey model = bSjjtetyey.GetModel(currentOperator.yhid,yeyid );
                    if (model != null ) {
                        JtetyeyModel(model);
                        //验证
                        string msg = JtetyeyDataCheck(model);
                        //验证成功后对数据进行修改
                        if (string.IsNullOrEmpty(msg)) {
                            bSjjtetyey.Update(model);
                            strCode = StatusCode._200;
                            strMsg = "修改成功";
                        }
                        else {
                            strMsg = msg;
                        }
                    }
                    else {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception ex) {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public string DeleteJtetyey() {
            try {
                if (bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_yey", "delete", ref strCode, ref strMsg)) {
                    string yeyid = request["yeyid"];
                    sj_jtet_yey model = bSjjtetyey.GetModel(currentOperator.yhid, yeyid);
                    if (model != null ) {
                        // The delete is scoped by yhid and yeyid, so a yeyid from another yhid
                        // reports "数据不存在" instead.
                        bSjjtetyey.Delete(currentOperator.yhid, yeyid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    } else {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception ex) {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        public string GetJtetyeyList() {
            try {
                if (bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_yey", "browse", ref strCode, ref strMsg)) {
                    string fields = string.Empty;
                    string table = string.Empty;
                    string sortOrder = "desc";
                    string sortName = "cjrq";
                    System.Data.DataSet ds = new System.Data.DataSet();
                    // pageCurrent, pageSize, rangeStart and rangeEnd are class fields. When the
                    // request omits a value, the field keeps whatever value it already had.
                    if (!string.IsNullOrEmpty(request["page"])) {
                        pageCurrent = Convert.ToInt32(request["page"]);
                    }
                    if (!string.IsNullOrEmpty(request["pageSize"])) {
                        pageSize = Convert.ToInt32(request["pageSize"]);

                        // A pageSize below 1 is replaced by 1500 rows.
                        if (pageSize < 1) {
                            pageSize = 1500;
                        }
                        // Sorting values are read only when pageSize is also supplied. When
                        // sortOrder is given without sortName, sortName becomes null and falls
                        // back to cjrq below.
                        if (!string.IsNullOrEmpty(request["sortOrder"])) {
                            sortOrder = request["sortOrder"];
                            sortName = request["sortName"];
                        }
                    }
                    // sortOrder and sortName are placed into the query unquoted, so they are
                    // reduced to "asc"/"desc" and to a plain identifier first.
                    if (!string.Equals(sortOrder, "asc", StringComparison.OrdinalIgnoreCase) && !string.Equals(sortOrder, "desc", StringComparison.OrdinalIgnoreCase)) {
                        sortOrder = "desc";
                    }
                    if (!IsSafeSortName(sortName)) {
                        sortName = "cjrq";
                    }
                    if (pageCurrent > 0) {
                        // Turns the 1-based page into an inclusive row range. For example, page 3
                        // with pageSize 20 gives rows 41 to 60.
                        rangeStart = (pageCurrent - 1) * pageSize + 1;
                        rangeEnd = pageCurrent * pageSize;
                    }
                    StringBuilder sbwhere = new StringBuilder();

                    YeyFilter(sbwhere, request["mc"], request["dqid"]);//其他过滤条件

                    fields = " *";
                    table = DbHelper._ET + ".dbo.sj_jtet_yey";
                    ds = JDBGeneral.JImportData.JGetDataSet("yeyid", table, fields, rangeStart, rangeEnd, sortName, sortOrder, sbwhere.ToString());
                    ds.Dispose();
                    json.Append(JGeneral.JString.DataSetToDataGridAllCount(ds));
                    strCode = StatusCode._200;
                    strMsg = "数据获取成功";
                }
            }
            catch (Exception ex) {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        public string GetJtetyeyListByDqid() {
            try {
                if (bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_yey", "browse", ref strCode, ref strMsg)) {
                    string dqid = request["dqid"];
                    string strWhere = " and gsd_dqid like '" + SqlText(JString.ShorDqid(dqid)) + "%'" ;
                    List<sj_jtet_yey> yeyList = bSjjtetyey.GetModelFilter(currentOperator.yhid, strWhere);
                    if (yeyList.Count > 0) {
                        json.Append(JsonConvert.SerializeObject(yeyList));
                    }
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex) {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 列表过滤条件 sqlWhere
        /// </summary>
        /// <param name="strwhere"></param>
        /// <param name="mc"></param>
        /// <param name="dqid"></param>
        private void YeyFilter(StringBuilder strwhere, string mc, string dqid) {
            // Only rows with zt=0 are listed. Quotes here are written doubled ('') and user values
            // pass through SqlText twice, unlike the single-quoted fragments in the other
            // handlers. JGetDataSet receives the fragment in this form.
            strwhere.Append(" and zt=0");
            if (!string.IsNullOrEmpty(mc)) {//名称
                strwhere.Append(" and mc like ''%" + SqlText(SqlText(mc)) + "%''");
            }
            if (!string.IsNullOrEmpty(dqid)) {//各种地区过滤 
                // A requested dqid is shortened by ShorDqid and used as a prefix match on
                // gsd_dqid.
                strwhere.Append(" and gsd_dqid like ''" + SqlText(SqlText(JGeneral.JString.ShorDqid(dqid))) + "%''");//地区
            } else {
                // Without a dqid, the operator's own dqid_xq is the prefix, with a trailing "00"
                // removed. For example, "110100" matches "1101%". dqid_xq must be at least two
                // characters, or Substring throws.
                if (currentOperator.dqid_xq.Substring(currentOperator.dqid_xq.Length - 2, 2) == "00") {
                    strwhere.Append(" and gsd_dqid like ''" + currentOperator.dqid_xq.Substring(0, currentOperator.dqid_xq.Length - 2) + "%''");//地区
                } else {
                    strwhere.Append(" and gsd_dqid like ''" + currentOperator.dqid_xq + "%''");//地区
                }
            }
        }

        /// <summary>
        /// 排序字段校验
        /// </summary>
        private static bool IsSafeSortName(string name) {
            // Accepts only a non-empty name made of letters, digits and underscores, such as
            // "cjrq" or "gsd_dqid". A space, comma or quote rejects the name. char.IsLetterOrDigit
            // also accepts non-Latin letters such as Chinese characters.
            if (string.IsNullOrEmpty(name)) {
                return false;
            }
            foreach (char ch in name) {
                if (!char.IsLetterOrDigit(ch) && ch != '_') {
                    return false;
                }
            }
            return true;
        }

    }
}
