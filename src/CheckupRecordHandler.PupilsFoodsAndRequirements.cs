/*
 * Serves JSON request handlers for three areas: reading monitored pupils' enrolment records and
 * validating a pupil record, create, update, delete and list for food code entries, and create,
 * update and delete for nutrition requirement ranges. Each request handler follows one pattern. It
 * checks the current operator's permission for a table and action, then reads parameters from
 * request and either calls a business object or builds SQL. It appends any result to the shared
 * json builder, sets strCode and strMsg, and returns them through JString.CallBackCode. Queries
 * and writes are tied to currentOperator.yhid. Exceptions inside a handler's try become the
 * message text rather than escaping.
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
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace App.Etbj
{
    public partial class CheckupRecordHandler
    {
        #region ***** 监测儿童字段赋值校验相关功能 *****
        /// <summary>
        /// 监测儿童信息获取(单个班级)
        /// </summary>
        /// <returns></returns>
        public string GetJtetxjList()
        {
            try
            {
                // AppCheckOperator decides browse access on sj_jtet_xj. When it refuses, nothing
                // below runs, and the code and message it left in strCode and strMsg are what the
                // final CallBackCode returns.
                if (bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_xj", "browse", ref strCode, ref strMsg))
                {
                    string bjid = request["bjid"];
                    // A missing bjid stays null through QuoteSqlLiteral and concatenates as
                    // nothing, giving bjid='' rather than an error. A quote in the value is
                    // doubled, e.g. a'b becomes a''b.
                    string strWhere = " and bjid='" + QuoteSqlLiteral(bjid) + "'";
                    List<StudentModel> model = bSjjtetxj.GetModelFilter(currentOperator.yhid, strWhere);
                    // An empty list appends nothing, so the reply still carries 200 with an empty
                    // data part.
                    if (model.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(model));
                    }
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            // TrimEnd(',') strips a trailing comma left in the shared json builder. When the try
            // failed before appending, data is empty and strMsg holds the exception text.
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 获取监测儿童基本信息
        /// </summary>
        /// <returns></returns>
        public string GetEtjbzl()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "sj_etbj_jbzl", "browse", ref strCode, ref strMsg))
                {
                    string FildFilter = string.Empty;
                    string kh = request["kh"];
                    // kh and etid are alternative keys. If both are sent, the etid filter replaces
                    // the kh filter, because each one assigns rather than appends. If neither is
                    // sent, every row of the view for this yhid is returned.
                    if (!string.IsNullOrEmpty(kh))
                    {
                        FildFilter = " and kh='" + QuoteSqlLiteral(kh) + "'";
                    }
                    string etid = request["etid"];
                    if (!string.IsNullOrEmpty(etid))
                    {
                        FildFilter = " and etid='" + QuoteSqlLiteral(etid) + "'";
                    }
                    // The view is reached through the database name held in DbHelper._ET. Rows are
                    // limited to the operator's yhid before the optional key filter is added.
                    string strSql = "select * from " + DbHelper._ET + ".dbo.vw_sj_jtet_xj where yhid='" + currentOperator.yhid + "'" + FildFilter;
                    DataTable dt = DbHelper.Query(strSql).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        json.Append(JString.DataTableToJson(dt,0,1));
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
        /// 获取学籍信息xjid
        /// </summary>
        /// <returns></returns>
        private string GetJtetxjXjid(string etid, string bjid)
        {
            // Returns the xjid of the active (zt=0) enrolment row for this pupil and class under
            // the operator's yhid. JtetxjDataCheck uses it to detect an existing record for the
            // same pupil in the same class.
            string xjid = string.Empty;
            string sqlStr = "select  xjid from " + DbHelper._ET + ".dbo.sj_jtet_xj" +
                                  " where zt=0 and yhid='" + currentOperator.yhid + "' " +
                                  " and  etid='" + QuoteSqlLiteral(etid) + "' and bjid='" + QuoteSqlLiteral(bjid) + "'";
            object obj = DbHelper.GetSingle(sqlStr);
            // A null result keeps the empty string, which JtetxjDataCheck reads as no existing
            // record.
            if (obj != null)
            {
                xjid = Convert.ToString(obj);
            }
            return xjid;
        }

        /// <summary>
        /// SQL字符串值转义
        /// </summary>
        private static string QuoteSqlLiteral(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal, e.g. it's
            // becomes it''s. Null is returned as null and, once concatenated, adds nothing.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 字段合法性验证
        /// </summary>
        public string JtetxjDataCheck(StudentModel model)
        {
            // Collects every failing rule into one message instead of stopping at the first, so a
            // model missing both bjid and xm reports both. An empty result means the model passes.
            StringBuilder Msg = new StringBuilder();
            if (string.IsNullOrEmpty(model.bjid))
            {
                Msg.Append("班级id不能为空!");
            }
            if (string.IsNullOrEmpty(model.dwid))
            {
                Msg.Append("单位id不能为空!");
            }
            if (string.IsNullOrEmpty(model.etid))
            {
                Msg.Append("儿童id不能为空!");
            }
            if (string.IsNullOrEmpty(model.jhr))
            {
                Msg.Append("监护人不能为空!");
            }
            if (string.IsNullOrEmpty(model.jhr_lxdh))
            {
                Msg.Append("监护人联系电话不能为空!");
            }
            if (string.IsNullOrEmpty(model.jj))
            {
                Msg.Append("季节不能为空!");
            }
            // nl and zt are numeric, so here emptiness means equal to the
            // DefaultValue.DefaultValueForByte sentinel rather than null.
            if (model.nl == DefaultValue.DefaultValueForByte)
            {
                Msg.Append("年龄不能为空!");
            }
            if (string.IsNullOrEmpty(model.rblx))
            {
                Msg.Append("入班类型不能为空!");
            }
            if (string.IsNullOrEmpty(model.rylx))
            {
                Msg.Append("入园类型不能为空!");
            }
            if (string.IsNullOrEmpty(model.xb))
            {
                Msg.Append("性别不能为空!");
            }
            if (string.IsNullOrEmpty(model.xjid))
            {
                Msg.Append("xjid不能为空!");
            }
            if (string.IsNullOrEmpty(model.xm))
            {
                Msg.Append("姓名不能为空!");
            }
            if (string.IsNullOrEmpty(model.xq))
            {
                Msg.Append("学期不能为空!");
            }
            if (string.IsNullOrEmpty(model.yhid))
            {
                Msg.Append("yhid不能为空!");
            }
            if (model.zt == DefaultValue.DefaultValueForByte)
            {
                Msg.Append("删除状态不能为空!");
            }
            // This runs after the field checks and queries the database. Because it uses
            // model.etid and model.bjid even when they are empty, it still issues a lookup for
            // blank ids. Only another pupil's row counts, so an update finds its own row and passes.
            string xjid = GetJtetxjXjid(model.etid, model.bjid);
            if (!string.IsNullOrEmpty(xjid) && xjid != model.xjid)
            {
                Msg.Append("当前班级已有学籍信息!");
            }
            return Msg.ToString();
        }

        #endregion

        #region ***** 食物编码相关功能 *****

        /// <summary>
        /// 新增食物编码
        /// </summary>
        /// <returns></returns>
        public string AddSwbm()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_swbm", "add", ref strCode, ref strMsg))
                {
                    // The new record's swid comes from JImportData.GetTableid for the operator's
                    // dwid. SwbmModel never writes swid, so the request cannot choose it.
                    dm_yyfx_swbm model = new dm_yyfx_swbm();
                    model.yhid = currentOperator.yhid;
                    model.swid = JImportData.GetTableid(currentOperator.dwid);
                    // SwbmModel applies request fields onto a fresh model, so fields absent from
                    // the request keep the model's initial values.
                    SwbmModel(model);
                    // New records start with zt=0, the state SwbmFilter lists, and with cjrq and
                    // bbh both set to the current time.
                    model.zt = 0;
                    model.cjrq = DateTime.Now;
                    model.bbh = DateTime.Now;
                    model.cjczyid = currentOperator.ryid;
                    model.cjczyxm = currentOperator.xm;
                    // Validation runs on the fully built model. A non-empty message becomes strMsg
                    // and nothing is saved, while strCode keeps whatever the permission check set.
                    string msg = SwbmDataCheck(model);
                    if (string.IsNullOrEmpty(msg))
                    {
                        bDmyyfxswbm.Add(model);
                        // The saved model, including its generated swid, is echoed as data so the
                        // client learns the new id.
                        json.Append(JsonConvert.SerializeObject(model));
                        strCode = StatusCode._200;
                        strMsg = "新增成功";
                    }
                    else
                    {
                        strMsg = msg;
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 修改食物编码
        /// </summary>
        /// <returns></returns>
        public string UpdateSwbm()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_swbm", "edit", ref strCode, ref strMsg))
                {
                    string swid = request["swid"];
                    // Passing yhid ties the lookup to the operator's data. A null model is
                    // answered with 数据不存在.
                    dm_yyfx_swbm model = bDmyyfxswbm.GetModel(currentOperator.yhid, swid);
                    if (model != null)
                    {

                        // Only fields present in the request overwrite the stored ones, following
                        // the rules in SwbmModel. gxrq is stamped before validation, and on
                        // success no data is returned, unlike AddSwbm.
                        SwbmModel(model);
                        model.gxrq = DateTime.Now;
                        string msg = SwbmDataCheck(model);
                        if (string.IsNullOrEmpty(msg))
                        {
                            bDmyyfxswbm.Update(model);
                            strCode = StatusCode._200;
                            strMsg = "修改成功";
                        }
                        else
                        {
                            strMsg = msg;
                        }
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 删除食物编码
        /// </summary>
        /// <returns></returns>
        public string DeleteSwbm()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_swbm", "delete", ref strCode, ref strMsg))
                {
                    string swid = request["swid"];
                    // Loading the record first lets a missing swid produce 数据不存在 instead of a
                    // delete that matches nothing.
                    dm_yyfx_swbm model = bDmyyfxswbm.GetModel(currentOperator.yhid, swid);
                    if (model != null)
                    {
                        //删除数据库记录
                        bDmyyfxswbm.Delete(currentOperator.yhid, swid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 表单参数赋值
        /// </summary>
        /// <param name="model"></param>
        private void SwbmModel(dm_yyfx_swbm model)
        {
            // Text fields are replaced whenever the parameter exists, even as an empty string.
            // Sending bh= clears bh, which then fails SwbmDataCheck. Absent parameters keep the
            // current value.
            model.bh = request["bh"] == null ? model.bh : Convert.ToString(request["bh"]);
            model.mc = request["mc"] == null ? model.mc : Convert.ToString(request["mc"]);
            model.pysx = request["pysx"] == null ? model.pysx : Convert.ToString(request["pysx"]);
            model.cd = request["cd"] == null ? model.cd : Convert.ToString(request["cd"]);
            model.dl = request["dl"] == null ? model.dl : Convert.ToString(request["dl"]);
            model.xl = request["xl"] == null ? model.xl : Convert.ToString(request["xl"]);
            // Numeric and boolean fields are replaced only when the parameter is non-empty, so an
            // empty value keeps the stored number. Text that does not parse, such as nl=abc,
            // throws FormatException; the calling handler's catch turns it into strMsg before
            // anything is saved.
            model.sb = string.IsNullOrEmpty(request["sb"]) ? model.sb : Convert.ToInt16(request["sb"]);
            model.nl = string.IsNullOrEmpty(request["nl"]) ? model.nl : Convert.ToDouble(request["nl"]);
            model.sf = string.IsNullOrEmpty(request["sf"]) ? model.sf : Convert.ToDouble(request["sf"]);
            model.dbz = string.IsNullOrEmpty(request["dbz"]) ? model.dbz : Convert.ToDouble(request["dbz"]);
            model.zf = string.IsNullOrEmpty(request["zf"]) ? model.zf : Convert.ToDouble(request["zf"]);
            model.ssxw = string.IsNullOrEmpty(request["ssxw"]) ? model.ssxw : Convert.ToDouble(request["ssxw"]);
            model.tshhw = string.IsNullOrEmpty(request["tshhw"]) ? model.tshhw : Convert.ToDouble(request["tshhw"]);
            model.hf = string.IsNullOrEmpty(request["hf"]) ? model.hf : Convert.ToDouble(request["hf"]);
            model.hlbs = string.IsNullOrEmpty(request["hlbs"]) ? model.hlbs : Convert.ToDouble(request["hlbs"]);
            model.va = string.IsNullOrEmpty(request["va"]) ? model.va : Convert.ToDouble(request["va"]);
            model.vb1 = string.IsNullOrEmpty(request["vb1"]) ? model.vb1 : Convert.ToDouble(request["vb1"]);
            model.vb2 = string.IsNullOrEmpty(request["vb2"]) ? model.vb2 : Convert.ToDouble(request["vb2"]);
            model.nks = string.IsNullOrEmpty(request["nks"]) ? model.nks : Convert.ToDouble(request["nks"]);
            model.vb6 = string.IsNullOrEmpty(request["vb6"]) ? model.vb6 : Convert.ToDouble(request["vb6"]);
            model.vb12 = string.IsNullOrEmpty(request["vb12"]) ? model.vb12 : Convert.ToDouble(request["vb12"]);
            model.ys = string.IsNullOrEmpty(request["ys"]) ? model.ys : Convert.ToDouble(request["ys"]);
            model.vc = string.IsNullOrEmpty(request["vc"]) ? model.vc : Convert.ToDouble(request["vc"]);
            model.vd = string.IsNullOrEmpty(request["vd"]) ? model.vd : Convert.ToDouble(request["vd"]);
            model.ve = string.IsNullOrEmpty(request["ve"]) ? model.ve : Convert.ToDouble(request["ve"]);
            model.jia = string.IsNullOrEmpty(request["jia"]) ? model.jia : Convert.ToDouble(request["jia"]);
            model.na = string.IsNullOrEmpty(request["na"]) ? model.na : Convert.ToDouble(request["na"]);
            model.gai = string.IsNullOrEmpty(request["gai"]) ? model.gai : Convert.ToDouble(request["gai"]);
            model.mei = string.IsNullOrEmpty(request["mei"]) ? model.mei : Convert.ToDouble(request["mei"]);
            model.tie = string.IsNullOrEmpty(request["tie"]) ? model.tie : Convert.ToDouble(request["tie"]);
            model.meng = string.IsNullOrEmpty(request["meng"]) ? model.meng : Convert.ToDouble(request["meng"]);
            model.xin = string.IsNullOrEmpty(request["xin"]) ? model.xin : Convert.ToDouble(request["xin"]);
            model.tong = string.IsNullOrEmpty(request["tong"]) ? model.tong : Convert.ToDouble(request["tong"]);
            model.lin = string.IsNullOrEmpty(request["lin"]) ? model.lin : Convert.ToDouble(request["lin"]);
            model.xi = string.IsNullOrEmpty(request["xi"]) ? model.xi : Convert.ToDouble(request["xi"]);
            // Convert.ToBoolean accepts only true or false, in any letter case. Values such as 1
            // or 0 throw FormatException, just like a bad number.
            model.dw = string.IsNullOrEmpty(request["dw"]) ? model.dw : Convert.ToBoolean(request["dw"]);
            model.zw = string.IsNullOrEmpty(request["zw"]) ? model.zw : Convert.ToBoolean(request["zw"]);
            model.sc = string.IsNullOrEmpty(request["sc"]) ? model.sc : Convert.ToBoolean(request["sc"]);
            model.yssc = string.IsNullOrEmpty(request["yssc"]) ? model.yssc : Convert.ToBoolean(request["yssc"]);
            model.zfs = string.IsNullOrEmpty(request["zfs"]) ? model.zfs : Convert.ToDouble(request["zfs"]);
            model.dgc = string.IsNullOrEmpty(request["dgc"]) ? model.dgc : Convert.ToDouble(request["dgc"]);
            model.ajs_zl = string.IsNullOrEmpty(request["ajs_zl"]) ? model.ajs_zl : Convert.ToDouble(request["ajs_zl"]);
            model.ajs_yl = string.IsNullOrEmpty(request["ajs_yl"]) ? model.ajs_yl : Convert.ToDouble(request["ajs_yl"]);
            model.ajs_liang = string.IsNullOrEmpty(request["ajs_liang"]) ? model.ajs_liang : Convert.ToDouble(request["ajs_liang"]);
            model.ajs_lai = string.IsNullOrEmpty(request["ajs_lai"]) ? model.ajs_lai : Convert.ToDouble(request["ajs_lai"]);
            model.ajs_dan = string.IsNullOrEmpty(request["ajs_dan"]) ? model.ajs_dan : Convert.ToDouble(request["ajs_dan"]);
            model.ajs_guang = string.IsNullOrEmpty(request["ajs_guang"]) ? model.ajs_guang : Convert.ToDouble(request["ajs_guang"]);
            model.ajs_bb = string.IsNullOrEmpty(request["ajs_bb"]) ? model.ajs_bb : Convert.ToDouble(request["ajs_bb"]);
            model.ajs_luo = string.IsNullOrEmpty(request["ajs_luo"]) ? model.ajs_luo : Convert.ToDouble(request["ajs_luo"]);
            model.ajs_su = string.IsNullOrEmpty(request["ajs_su"]) ? model.ajs_su : Convert.ToDouble(request["ajs_su"]);
            model.ajs_se = string.IsNullOrEmpty(request["ajs_se"]) ? model.ajs_se : Convert.ToDouble(request["ajs_se"]);
            model.ajs_jie = string.IsNullOrEmpty(request["ajs_jie"]) ? model.ajs_jie : Convert.ToDouble(request["ajs_jie"]);
            model.ajs_jing = string.IsNullOrEmpty(request["ajs_jing"]) ? model.ajs_jing : Convert.ToDouble(request["ajs_jing"]);
            model.ajs_zu = string.IsNullOrEmpty(request["ajs_zu"]) ? model.ajs_zu : Convert.ToDouble(request["ajs_zu"]);
            model.ajs_bin = string.IsNullOrEmpty(request["ajs_bin"]) ? model.ajs_bin : Convert.ToDouble(request["ajs_bin"]);
            model.ajs_td = string.IsNullOrEmpty(request["ajs_td"]) ? model.ajs_td : Convert.ToDouble(request["ajs_td"]);
            model.ajs_gu = string.IsNullOrEmpty(request["ajs_gu"]) ? model.ajs_gu : Convert.ToDouble(request["ajs_gu"]);
            model.ajs_gan = string.IsNullOrEmpty(request["ajs_gan"]) ? model.ajs_gan : Convert.ToDouble(request["ajs_gan"]);
            model.ajs_pu = string.IsNullOrEmpty(request["ajs_pu"]) ? model.ajs_pu : Convert.ToDouble(request["ajs_pu"]);
            model.ajs_si = string.IsNullOrEmpty(request["ajs_si"]) ? model.ajs_si : Convert.ToDouble(request["ajs_si"]);
        }

        /// <summary>
        /// 获取食物编码列表
        /// </summary>
        /// <returns></returns>
        public string GetSwbmList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_swbm", "browse", ref strCode, ref strMsg))
                {
                    string FildName = string.Empty;
                    string tableName = string.Empty;
                    // The default sort reads bh as an integer, so 2 comes before 10 rather than
                    // after it as text.
                    string sortOrder = "asc";
                    string sortName = "cast(bh as int)";
                    DataSet ds1 = new DataSet();
                    // pageCurrent, pageSize, rangeStart and rangeEnd are class fields rather than
                    // locals. When page is absent or not above zero, the range is not computed
                    // here.
                    if (!string.IsNullOrEmpty(request["page"]))
                    {
                        pageCurrent = Convert.ToInt32(request["page"]);
                    }
                    if (!string.IsNullOrEmpty(request["pageSize"]))
                    {
                        pageSize = Convert.ToInt32(request["pageSize"]);
                        // A pageSize below 1 falls back to 1500 rows per page.
                        if (pageSize < 1)
                        {
                            pageSize = 1500;
                        }
                        // Sort parameters are read only when pageSize is also sent, because this
                        // check sits inside the pageSize block. sortOrder becomes desc only for
                        // desc in any case, and asc otherwise. sortName is used only if it
                        // consists of letters, digits and underscores; otherwise the bh cast
                        // stays.
                        if (!string.IsNullOrEmpty(request["sortOrder"]))
                        {
                            sortOrder = string.Equals(request["sortOrder"], "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";      //排序方式:asc,desc
                            sortName = Regex.IsMatch(request["sortName"] ?? string.Empty, "^[A-Za-z0-9_]+$") ? request["sortName"] : sortName;        //排序字段
                        }
                    }
                    if (pageCurrent > 0)
                    {
                        // Pages are 1-based and the range is inclusive: page 3 with pageSize 20
                        // gives rows 41 to 60.
                        rangeStart = (pageCurrent - 1) * pageSize + 1;
                        rangeEnd = pageCurrent * pageSize;
                    }
                    StringBuilder strwhere = new StringBuilder();
                    // SwbmFilter appends the yhid and zt conditions plus the optional name and
                    // category ones, each beginning with and, so the text can follow an existing
                    // condition.
                    SwbmFilter(strwhere);
                    FildName = " *";
                    tableName = DbHelper._ET + ".dbo.dm_yyfx_swbm";
                    // swid is passed as the key column to JImportData.JGetDataSet together with
                    // the range, sort and filter. DataSetToDataGridAllCount then turns the result
                    // into the grid JSON that is appended to json.
                    ds1 = JImportData.JGetDataSet("swid", tableName, FildName, rangeStart, rangeEnd, sortName, sortOrder, strwhere.ToString());
                    ds1.Dispose();
                    json.Append(JString.DataSetToDataGridAllCount(ds1));
                    strCode = StatusCode._200;
                    strMsg = "数据获取成功";
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }


        /// <summary>
        /// 过滤查询条件
        /// </summary>
        /// <param name="strwhere"></param>
        private void SwbmFilter(StringBuilder strwhere)
        {
            //过滤当前用户的帐套数据
            strwhere.Append(" and yhid=''" + currentOperator.yhid + "'' and zt=0");
            // Quotes in this filter are written doubled, unlike the single quotes built in
            // GetEtjbzl, so the text reads correctly only after one more level of quoting. A quote
            // in user input is therefore quadrupled, e.g. a'b becomes a''''b, so it still stands
            // as an escaped quote afterwards. mc matches anywhere in the name through like, and %
            // or _ typed in mc act as like wildcards.
            string mc = request["mc"];
            if (!string.IsNullOrEmpty(mc))
            {
                strwhere.Append(" and mc like ''%" + mc.Replace("'", "''''") + "%''");
            }
            // dl and xl must match exactly. An empty or absent value adds no condition, so sending
            // neither dl, xl nor mc lists every active row for the yhid.
            string dl = request["dl"];
            if (!string.IsNullOrEmpty(dl))
            {
                strwhere.Append(" and dl=''" + dl.Replace("'", "''''") + "''");
            }
            string xl = request["xl"];
            if (!string.IsNullOrEmpty(xl))
            {
                strwhere.Append(" and xl=''" + xl.Replace("'", "''''") + "''");
            }
        }

        /// <summary>
        /// 字段合法性验证
        /// </summary>
        public string SwbmDataCheck(dm_yyfx_swbm model)
        {
            // Uses the same collect-all pattern as JtetxjDataCheck. Of the numeric fields only sb
            // is checked, against the DefaultValue.DefaultValueForInt64 sentinel, so the nutrient
            // values may stay at their initial values.
            StringBuilder Msg = new StringBuilder();
            if (string.IsNullOrEmpty(model.bh))
            {
                Msg.Append("编号不能为空!");
            }
            if (string.IsNullOrEmpty(model.dl))
            {
                Msg.Append("大类不能为空!");
            }
            if (string.IsNullOrEmpty(model.mc))
            {
                Msg.Append("食物名称不能为空!");
            }
            if (model.sb == DefaultValue.DefaultValueForInt64)
            {
                Msg.Append("食部不能为空!");
            }
            if (string.IsNullOrEmpty(model.swid))
            {
                Msg.Append("swid不能为空!");
            }
            if (string.IsNullOrEmpty(model.xl))
            {
                Msg.Append("小类不能为空!");
            }
            if (string.IsNullOrEmpty(model.yhid))
            {
                Msg.Append("yhid不能为空!");
            }
            return Msg.ToString();
        }
        #endregion

        #region ***** 营养需求相关功能 *****

        /// <summary>
        /// 新增营养需求
        /// </summary>
        /// <returns></returns>
        public string AddYyxq()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_yyxq", "add", ref strCode, ref strMsg))
                {
                    // Builds a new AgeRange with a generated yyxqid and the operator's yhid, then
                    // applies request fields through YyxqModel, in the same order as AddSwbm.
                    AgeRange model = new AgeRange();
                    model.yhid = currentOperator.yhid;
                    model.yyxqid = JImportData.GetTableid(currentOperator.dwid);
                    YyxqModel(model);
                    model.zt = 0;
                    model.cjrq = DateTime.Now;
                    model.bbh = DateTime.Now;
                    model.cjczyid = currentOperator.ryid;
                    model.cjczyxm = currentOperator.xm;
                    // Add has no stored range to compare with, so zeros fill the four
                    // previous-range arguments that UpdateYyxq fills from the record it loaded.
                    // Both handlers pass 2 as the second argument.
                    string msg = YyxqDataCheck(model, 2, 0d, 0d, 0d, 0d);
                    if (string.IsNullOrEmpty(msg))
                    {
                        bDmyyfxyyxq.Add(model);
                        // As in AddSwbm, the new model with its generated yyxqid is echoed back as
                        // data.
                        json.Append(JsonConvert.SerializeObject(model));
                        strCode = StatusCode._200;
                        strMsg = "新增成功";
                    }
                    else
                    {
                        strMsg = msg;
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 修改营养需求
        /// </summary>
        /// <returns></returns>
        public string UpdateYyxq()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_yyxq", "edit", ref strCode, ref strMsg))
                {
                    string yyxqid = request["yyxqid"];
                    // As in UpdateSwbm, the record is loaded through the operator's yhid, and a
                    // null model gives 数据不存在.
                    AgeRange model = bDmyyfxyyxq.GetModel(currentOperator.yhid, yyxqid);
                    if (model != null)
                    {
                        // The stored start and end age (years and months) are captured before
                        // YyxqModel overwrites them. This lets YyxqDataCheck compare the new
                        // range with the old one, so reordering these lines would pass the new
                        // values twice.
                        double qsn = model.qsn;
                        double qsy = model.qsy;
                        double zzn = model.zzn;
                        double zzy = model.zzy;
                        YyxqModel(model);
                        model.gxrq = DateTime.Now;
                        string msg = YyxqDataCheck(model, 2, qsn, qsy, zzn, zzy);
                        if (string.IsNullOrEmpty(msg))
                        {
                            // The update is written only when YyxqDataCheck returns an empty
                            // message. Otherwise that message is returned and the stored record is
                            // left as it was.
                            bDmyyfxyyxq.Update(model);
                            strCode = StatusCode._200;
                            strMsg = "修改成功";
                        }
                        else
                        {
                            strMsg = msg;
                        }
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }


        /// <summary>
        /// 删除营养需求
        /// </summary>
        /// <returns></returns>
        public string DeleteYyxq()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_yyxq", "delete", ref strCode, ref strMsg))
                {
                    string yyxqid = request["yyxqid"];
                    // Uses the same existence check as DeleteSwbm, so only a record found for this
                    // yhid is deleted.
                    AgeRange model = bDmyyfxyyxq.GetModel(currentOperator.yhid, yyxqid);
                    if (model != null)
                    {
                        //删除数据库记录
                        bDmyyfxyyxq.Delete(currentOperator.yhid, yyxqid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        #endregion
    }
}
