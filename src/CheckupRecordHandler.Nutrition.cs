/*
 * Table-maintenance endpoints scoped to the current operator's yhid. Each public method first asks
 * AppCheckOperator about one table and one action, reads its inputs from the request, and calls a
 * DbHelper query or the matching BusinessLayer object. It reports back only through the shared
 * strCode, strMsg and json fields, which CallBackCode turns into the returned string. Add and
 * update methods follow one pattern: a private helper copies request fields onto the model, and a
 * DataCheck method returns concatenated error text, where empty means the model passes. InitBzz
 * and UpdateBzz instead collect statements in an ArrayList and run them in a single ExecuteSqlTran
 * call.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;

namespace App.Etbj
{
    /// <summary>
    /// 孩子个性儿童健康管理-标准值维护
    /// </summary>
    public partial class CheckupRecordHandler
    {
        /// <summary>
        /// 获取预约信情
        /// </summary>
        /// <returns></returns>
        public string GetYyxqList()
        {
            // Any exception raised inside the try, including from the database call, ends up as
            // its message in strMsg, and strCode keeps the value it had before the 200 assignment.
            try
            {
                // AppCheckOperator gets strCode and strMsg by reference, so when it returns false
                // the method skips straight to the return with whatever that call left in them.
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_yyxq", "browse", ref strCode, ref strMsg))
                {
                    // A missing lb becomes an empty string, and each single quote is doubled so
                    // the value stays inside the quoted SQL literal; for example O'K becomes O''K.
                    string lb = (request["lb"] ?? string.Empty).Replace("'", "''");
                    // Only rows with zt=0 for the operator's own yhid are read. They are sorted
                    // ascending on qsn, then qsy, zzn and zzy, so the age ranges come back in
                    // order.
                    string strSql = $@"select * from {JDBGeneral.DbHelper._ET}.dbo.dm_yyfx_yyxq where zt=0 and yhid='{currentOperator.yhid}' and lb='{lb}' order by qsn,qsy,zzn,zzy asc";
                    JArray jar = JDBGeneral.DbHelper.QueryArr(strSql);
                    // With no rows, nothing is appended, yet the method still reports 200 with an
                    // empty data part.
                    if (jar.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(jar));
                    }
                    strCode = JGeneral.StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex)
            {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            // TrimEnd removes any trailing commas the shared json buffer may hold before
            // CallBackCode wraps it.
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 根据年龄获取预约信息表id
        /// </summary>
        /// <returns></returns>
        private string GetYyxqid(double qsn, double qsy, double zzn, double zzy)
        {
            // Stays empty when no row matches, which is how YyxqDataCheck reads "no existing
            // range".
            string Yyxqid = string.Empty;
            // The match requires all four bounds to be equal, and it only looks at rows with zt=0
            // under the operator's yhid, not the model's yhid.
            string strSql = string.Format("select  yyxqid  from {0}.dbo.dm_yyfx_yyxq where zt=0 and yhid='{1}' and  qsn={2}  and  qsy={3}  and zzn={4} and zzy={5}",
                                                  JDBGeneral.DbHelper._ET,
                                                  currentOperator.yhid,
                                                  qsn,
                                                  qsy,
                                                  zzn,
                                                  zzy);
            object obj = JDBGeneral.DbHelper.GetSingle(strSql);
            // When GetSingle finds nothing, the empty string is returned unchanged.
            if (obj != null)
            {
                Yyxqid = Convert.ToString(obj);
            }
            return Yyxqid;
        }

        /// <summary>
        /// 预约信息检验
        /// </summary>
        /// <returns></returns>
        public string YyxqDataCheck(db.AgeRange model, int type, double qsn, double qsy, double zzn, double zzy)
        {
            // Each failed check appends its message without a separator, so the caller treats any
            // non-empty result as a rejection.
            StringBuilder result = new StringBuilder();
            // qsnl still holding the DefaultValueForDouble sentinel means the start age was never
            // set; zznl below is tested the same way.
            if (model.qsnl == eroStandComm.DefaultValue.DefaultValueForDouble)
            {
                result.Append("开始年龄不能为空!");
            }
            if (string.IsNullOrEmpty(model.ry))
            {
                result.Append("人员不能为空!");
            }

            if (string.IsNullOrEmpty(model.yhid))
            {
                result.Append("yhid不能为空!");
            }

            if (string.IsNullOrEmpty(model.yyxqid))
            {
                result.Append("yyxqid不能为空!");
            }

            if (model.zznl == eroStandComm.DefaultValue.DefaultValueForDouble)
            {
                result.Append("终止年龄不能为空!");
            }
            //type 1新增，2更改
            if (!string.IsNullOrEmpty(GetYyxqid(model.qsn, model.qsy, model.zzn, model.zzy)) && type == 1)
            {
                // For type 1 (add), any existing row with the same four bounds rejects the new
                // one.
                result.Append("当前年龄范围已存在数据");
            }
            // For type 2 (edit), a clash only counts when at least one bound differs from the
            // row's original values passed in as qsn..zzy. Saving an edit that keeps the range
            // 0,0,1,0 therefore finds the row itself and passes. Moving it to 1,0,2,0 while
            // another row already has 1,0,2,0 fails.
            if (!string.IsNullOrEmpty(GetYyxqid(model.qsn, model.qsy, model.zzn, model.zzy)) && type == 2 &&
                (qsn != model.qsn || qsy != model.qsy || zzn != model.zzn || zzy != model.zzy))
            {
                result.Append("当前年龄范围已存在数据");
            }
            return result.ToString();
        }


        /// <summary>
        /// 新增体检事务
        /// </summary>
        /// <returns></returns>
        public string AddExamItem()
        {
            try
            {
                //人员权限
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_tjsw", "add", ref strCode, ref strMsg))
                {
                    // A new model starts from its type's defaults; only the fields set here and in
                    // TjswModel are filled.
                    db.ExamItem model = new db.ExamItem();
                    model.yhid = currentOperator.yhid;
                    // The new key comes from GetTableid for the operator's dwid, not from the
                    // request.
                    model.tjswid = JDBGeneral.JImportData.GetTableid(currentOperator.dwid);
                    // Request fields are copied before zt and the creation fields, and TjswModel
                    // touches none of those.
                    TjswModel(model);
                    model.zt = 0;
                    model.cjrq = DateTime.Now;
                    model.bbh = DateTime.Now;
                    model.cjczyid = currentOperator.ryid;
                    model.cjczyxm = currentOperator.xm;
                    // TjswDataCheck only checks that tjswid and yhid are set, so the Add call runs
                    // whenever both have values.
                    string msg = TjswDataCheck(model);
                    if (string.IsNullOrEmpty(msg))
                    {
                        BusinessLayer.bDmyyfxtjsw.Add(model);
                        strCode = JGeneral.StatusCode._200;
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
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 修改体检事务
        /// </summary>
        /// <returns></returns>
        public string UpdateTjsw()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_tjsw", "edit", ref strCode, ref strMsg))
                {
                    // GetModel is keyed on both yhid and tjswid, so an id that belongs to another
                    // yhid is reported as not existing.
                    string tjswid = request["tjswid"];
                    //数据是否存在
                    db.ExamItem model = BusinessLayer.bDmyyfxtjsw.GetModel(currentOperator.yhid, tjswid);
                    if (model != null)
                    {
                        // Only fields present in the request are overwritten, so a partial request
                        // leaves the other stored values as they were.
                        TjswModel(model);
                        model.gxrq = DateTime.Now;
                        string msg = TjswDataCheck(model);
                        if (string.IsNullOrEmpty(msg))
                        {
                            BusinessLayer.bDmyyfxtjsw.Update(model);
                            strCode = JGeneral.StatusCode._200;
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
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 删除体检事务
        /// </summary>
        /// <returns></returns>
        public string DeleteTjsw()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_tjsw", "delete", ref strCode, ref strMsg))
                {
                    string tjswid = request["tjswid"];
                    // Checking that the row exists first turns a missing id into the "数据不存在"
                    // message instead of a delete that matches nothing.
                    db.ExamItem model = BusinessLayer.bDmyyfxtjsw.GetModel(currentOperator.yhid, tjswid);
                    if (model != null)
                    {
                        BusinessLayer.bDmyyfxtjsw.Delete(currentOperator.yhid, tjswid);
                        strCode = JGeneral.StatusCode._200;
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
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 体检事务
        /// </summary>
        /// <param name="model"></param>
        private void TjswModel(db.ExamItem model)
        {
            // A field that is absent (null) keeps the model's value, but one present as an empty
            // string overwrites it with empty text.
            model.ry = request["ry"] == null ? model.ry : Convert.ToString(request["ry"]);
            model.nl = request["nl"] != null && !string.IsNullOrEmpty(request["nl"]) ? Convert.ToDouble(request["nl"]) : model.nl;
            model.bm = request["bm"] == null ? model.bm : Convert.ToString(request["bm"]);
            model.yys = request["yys"] == null ? model.yys : Convert.ToString(request["yys"]);
            model.tjsw = request["tjsw"] == null ? model.tjsw : Convert.ToString(request["tjsw"]);
            model.sm = request["sm"] == null ? model.sm : Convert.ToString(request["sm"]);
            model.bz = request["bz"] == null ? model.bz : Convert.ToString(request["bz"]);
        }

        /// <summary>
        /// 获取体检事务
        /// </summary>
        /// <returns></returns>
        public string GetTjswList()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_tjsw", "browse", ref strCode, ref strMsg))
                {
                    // ry is escaped for a quoted SQL literal the same way as lb in GetYyxqList.
                    string ry = (request["ry"] ?? string.Empty).Replace("'", "''");
                    string nl = request["nl"];
                    double nlValue;
                    // nl is parsed with the invariant culture and written back in it, so "2.50"
                    // becomes 2.5 and "1e1" becomes 10. A missing or non-numeric nl puts the
                    // literal NULL into the filter in place of a number.
                    string nlText = double.TryParse(nl, NumberStyles.Float, CultureInfo.InvariantCulture, out nlValue) ? nlValue.ToString(CultureInfo.InvariantCulture) : "NULL";
                    // The filter text starts with " and", so it is built to follow a condition
                    // already written before it.
                    string strWhere = $@" and ry='{ry}' and nl={nlText}";
                    List<db.ExamItem> list = BusinessLayer.bDmyyfxtjsw.GetModelFilter(currentOperator.yhid, strWhere);
                    if (list.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(list));
                    }
                    strCode = JGeneral.StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex)
            {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 获取体检事务年龄
        /// </summary>
        /// <returns></returns>
        public string GetTjswnlList()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_tjsw", "browse", ref strCode, ref strMsg))
                {
                    string ry = (request["ry"] ?? string.Empty).Replace("'", "''");
                    // Returns distinct sm and nl pairs for one ry under the operator's yhid,
                    // sorted by nl and then sm. Unlike GetYyxqList, no zt condition is applied
                    // here.
                    string strSql = $@"select distinct sm,nl from {JDBGeneral.DbHelper._ET}.dbo.dm_yyfx_tjsw where yhid='{currentOperator.yhid}' and ry='{ry}' order by nl,sm";
                    JArray jar = JDBGeneral.DbHelper.QueryArr(strSql);
                    if (jar.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(jar));
                    }
                    strCode = JGeneral.StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex)
            {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 体检事务数据校验
        /// </summary>
        /// <returns></returns>
        public string TjswDataCheck(db.ExamItem model)
        {
            // An empty return means valid. With both keys missing, the result is the two messages
            // run together: "tjswid不能为空!yhid不能为空!".
            StringBuilder result = new StringBuilder();
            if (string.IsNullOrEmpty(model.tjswid))
            {
                result.Append("tjswid不能为空!");
            }

            if (string.IsNullOrEmpty(model.yhid))
            {
                result.Append("yhid不能为空!");
            }
            return result.ToString();
        }

        /// <summary>
        /// 新增用户定义
        /// </summary>
        /// <returns></returns>
        public string AddYhdy()
        {
            try
            {
                //人员权限
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_yhdy", "add", ref strCode, ref strMsg))
                {
                    db.UserMapping model = new db.UserMapping();
                    model.yhid = currentOperator.yhid;
                    // The key comes from GetTableid for the operator's dwid, as in AddExamItem.
                    model.sjid = JDBGeneral.JImportData.GetTableid(currentOperator.dwid);
                    // cxmc is set only on add; YhdyModel does not copy it, so UpdateYhdy cannot
                    // change it.
                    model.cxmc = Convert.ToString(request["cxmc"]);
                    YhdyModel(model);
                    model.zt = 0;
                    model.cjrq = DateTime.Now;
                    model.bbh = DateTime.Now;
                    model.cjczyid = currentOperator.ryid;
                    model.cjczyxm = currentOperator.xm;
                    string msg = YhdyDataCheck(model);
                    if (string.IsNullOrEmpty(msg))
                    {
                        BusinessLayer.bDmyyfxyhdy.Add(model);
                        // The saved model is serialized into json, so the caller receives the
                        // generated sjid along with the other values.
                        json.Append(JsonConvert.SerializeObject(model));
                        strCode = JGeneral.StatusCode._200;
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
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 修改用户定义
        /// </summary>
        /// <returns></returns>
        public string UpdateYhdy()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_yhdy", "edit", ref strCode, ref strMsg))
                {
                    // sjid is looked up together with the operator's yhid, so a row under another
                    // yhid is reported as not existing.
                    string sjid = request["sjid"];
                    //数据是否存在
                    db.UserMapping model = BusinessLayer.bDmyyfxyhdy.GetModel(currentOperator.yhid, sjid);
                    if (model != null)
                    {
                        // Same partial-update rule as for ExamItem: absent request fields keep
                        // their stored values.
                        YhdyModel(model);
                        model.gxrq = DateTime.Now;
                        string msg = YhdyDataCheck(model);
                        if (string.IsNullOrEmpty(msg))
                        {
                            BusinessLayer.bDmyyfxyhdy.Update(model);
                            strCode = JGeneral.StatusCode._200;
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
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 删除用户定义
        /// </summary>
        /// <returns></returns>
        public string DeleteYhdy()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_yhdy", "delete", ref strCode, ref strMsg))
                {
                    // The existence check comes before Delete so that an unknown sjid produces the
                    // "数据不存在" message.
                    string sjid = request["sjid"];
                    //数据是否存在
                    db.UserMapping model = BusinessLayer.bDmyyfxyhdy.GetModel(currentOperator.yhid, sjid);
                    if (model != null)
                    {
                        BusinessLayer.bDmyyfxyhdy.Delete(currentOperator.yhid, sjid);
                        strCode = JGeneral.StatusCode._200;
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
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 用户定义
        /// </summary>
        /// <param name="model"></param>
        private void YhdyModel(db.UserMapping model)
        {
            // A zero used for the four age fields of a new row.
            short sh = 0;
            // xh is parsed with Convert.ToInt16, so values outside -32768..32767, such as 40000,
            // throw OverflowException, and text that is not a number throws FormatException.
            model.xh = request["xh"] != null && !string.IsNullOrEmpty(request["xh"]) ? Convert.ToInt16(request["xh"]) : model.xh;
            // An absent or empty age keeps the stored value; on a new row, still at the
            // DefaultValue sentinel, it is 0. The same applies to qsyl, zznl and zzyl.
            model.qsnl = request["qsnl"] != null && !string.IsNullOrEmpty(request["qsnl"]) ? Convert.ToInt16(request["qsnl"]) : model.qsnl == (short)eroStandComm.DefaultValue.DefaultValueForInt64 ? sh : model.qsnl;
            model.qsyl = request["qsyl"] != null && !string.IsNullOrEmpty(request["qsyl"]) ? Convert.ToInt16(request["qsyl"]) : model.qsyl == (short)eroStandComm.DefaultValue.DefaultValueForInt64 ? sh : model.qsyl;
            model.zznl = request["zznl"] != null && !string.IsNullOrEmpty(request["zznl"]) ? Convert.ToInt16(request["zznl"]) : model.zznl == (short)eroStandComm.DefaultValue.DefaultValueForInt64 ? sh : model.zznl;
            model.zzyl = request["zzyl"] != null && !string.IsNullOrEmpty(request["zzyl"]) ? Convert.ToInt16(request["zzyl"]) : model.zzyl == (short)eroStandComm.DefaultValue.DefaultValueForInt64 ? sh : model.zzyl;
            // String fields follow the null-keeps rule: only an absent key preserves the old
            // value, and an empty string clears it.
            model.xb = request["xb"] == null ? model.xb : Convert.ToString(request["xb"]);
            model.ry = request["ry"] == null ? model.ry : Convert.ToString(request["ry"]);
            model.sp = request["sp"] == null ? model.sp : Convert.ToString(request["sp"]);
            // Convert.ToBoolean accepts "true" or "false" in any letter case; other text such as
            // "1" throws FormatException. The same applies to gx below.
            model.dy = request["dy"] != null && !string.IsNullOrEmpty(request["dy"]) ? Convert.ToBoolean(request["dy"]) : model.dy;
            model.gxz = request["gxz"] == null ? model.gxz : Convert.ToString(request["gxz"]);
            model.gxdwmc = request["gxdwmc"] == null ? model.gxdwmc : Convert.ToString(request["gxdwmc"]);
            model.ly = request["ly"] == null ? model.ly : Convert.ToString(request["ly"]);
            model.jj = request["jj"] == null ? model.jj : Convert.ToString(request["jj"]);
            model.yf = request["yf"] == null ? model.yf : Convert.ToString(request["yf"]);
            model.dq = request["dq"] == null ? model.dq : Convert.ToString(request["dq"]);
            model.sheng = request["sheng"] == null ? model.sheng : Convert.ToString(request["sheng"]);
            model.gx = request["gx"] != null && !string.IsNullOrEmpty(request["gx"]) ? Convert.ToBoolean(request["gx"]) : model.gx;
            model.sm = request["sm"] == null ? model.sm : Convert.ToString(request["sm"]);
            // xycs is parsed as Int32, unlike the Int16 age fields above.
            model.xycs = request["xycs"] != null && !string.IsNullOrEmpty(request["xycs"]) ? Convert.ToInt32(request["xycs"]) : model.xycs;
        }

        /// <summary>
        /// 获取用户定义
        /// </summary>
        /// <returns></returns>
        public string GetYhdyList()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_yhdy", "browse", ref strCode, ref strMsg))
                {
                    // cxmc is escaped for the quoted literal; a missing value filters on cxmc=''.
                    string cxmc = (request["cxmc"] ?? string.Empty).Replace("'", "''");
                    // The filter carries its own order by clause, sorting on the four age bounds
                    // and then xh.
                    string strWhere = $@" and cxmc='{cxmc}' order by qsnl,qsyl,zznl,zzyl,xh";
                    List<db.UserMapping> list = BusinessLayer.bDmyyfxyhdy.GetModelFilter(currentOperator.yhid, strWhere);
                    if (list.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(list));
                    }
                    strCode = JGeneral.StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (Exception ex)
            {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 根据年龄获取用户定义表id
        /// </summary>
        /// <returns></returns>
        private string GetYhdySjid(short qsnl, short qsyl, short zznl, short zzyl)
        {
            // Mirrors GetYyxqid for dm_yyfx_yhdy: the result is empty when no zt=0 row under the
            // operator's yhid has all four short bounds equal.
            string sjid = string.Empty;
            string strSql = string.Format("select  sjid from {0}.dbo.dm_yyfx_yhdy where zt=0 and yhid='{1}' and  qsnl={2}  and  qsyl={3}  and zznl={4} and zzyl={5}",
                                                  JDBGeneral.DbHelper._ET,
                                                  currentOperator.yhid,
                                                  qsnl,
                                                  qsyl,
                                                  zznl,
                                                  zzyl);
            object obj = JDBGeneral.DbHelper.GetSingle(strSql);
            if (obj != null)
            {
                sjid = Convert.ToString(obj);
            }
            return sjid;
        }

        /// <summary>
        /// 用户定义数据校验
        /// </summary>
        /// <returns></returns>
        public string YhdyDataCheck(db.UserMapping model)
        {
            // Only sjid and yhid are checked; the age range and the other fields are saved as
            // YhdyModel leaves them.
            StringBuilder result = new StringBuilder();
            if (string.IsNullOrEmpty(model.sjid))
            {
                result.Append("sjid不能为空!");
            }

            if (string.IsNullOrEmpty(model.yhid))
            {
                result.Append("yhid不能为空!");
            }
            return result.ToString();
        }

        /// <summary>
        /// 初始化标准值
        /// </summary>
        /// <returns></returns>
        public string InitBzz()
        {
            try
            {
                //人员权限
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_bzz", "add", ref strCode, ref strMsg))
                {
                    // The raw lb is kept for InitData, while the escaped copy is used only in the
                    // filter string.
                    string lb = request["lb"];
                    string lbText = (lb ?? string.Empty).Replace("'", "''");
                    string strWhere = $@" and lb='{lbText}'";
                    // Any existing row for this lb under the operator's yhid blocks
                    // initialisation; dwid is not part of this check.
                    List<db.StandardEntry> list = BusinessLayer.bDmyyfxbzz.GetModelFilter(currentOperator.yhid, strWhere);
                    if (list.Count > 0)
                    {
                        strMsg = "数据已经初始化";
                    }
                    else
                    {
                        ArrayList commands = new ArrayList();
                        // InitData fills the list with fourteen AddSql results, and ExecuteSqlTran
                        // then receives all of them in one call.
                        InitData(commands, lb);
                        JDBGeneral.DbHelper.ExecuteSqlTran(commands);
                        strCode = JGeneral.StatusCode._200;
                        strMsg = "初始化成功";
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// Appends one AddSql result per standard row for the given lb, with bzzid running 1 to 14.
        /// Each row gets the same value in bzzN and the matching qszN, zt=0, and the operator's
        /// yhid, dwid and creator fields.
        /// </summary>
        private void InitData(ArrayList list, string lb)
        {
            // A new StandardEntry is created for each row rather than reusing the previous object.
            db.StandardEntry model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 1;
            model.lb = lb;
            model.xm = "yys_nl";
            model.bzz1 = 80;
            model.bzz2 = 90;
            model.bzz3 = 130;
            model.qsz1 = 80;
            model.qsz2 = 90;
            model.qsz3 = 130;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            // Row 2 repeats the row 1 pattern, with only bzzid, xm and the six numbers changed.
            model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 2;
            model.lb = lb;
            model.xm = "yys_dbz";
            model.bzz1 = 70;
            model.bzz2 = 80;
            model.bzz3 = 130;
            model.qsz1 = 70;
            model.qsz2 = 80;
            model.qsz3 = 130;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 3;
            model.lb = lb;
            model.xm = "yys_qt";
            model.bzz1 = 60;
            model.bzz2 = 80;
            model.bzz3 = 130;
            model.qsz1 = 60;
            model.qsz2 = 80;
            model.qsz3 = 130;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            // Rows 4 to 10 start their first value at 0 and differ only in xm and the two upper
            // values.
            model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 4;
            model.lb = lb;
            model.xm = "nlly_dbz";
            model.bzz1 = 0;
            model.bzz2 = 10;
            model.bzz3 = 15;
            model.qsz1 = 0;
            model.qsz2 = 10;
            model.qsz3 = 15;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 5;
            model.lb = lb;
            model.xm = "nlly_zf";
            model.bzz1 = 0;
            model.bzz2 = 10;
            model.bzz3 = 30;
            model.qsz1 = 0;
            model.qsz2 = 10;
            model.qsz3 = 30;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 6;
            model.lb = lb;
            model.xm = "nlly_tshhw";
            model.bzz1 = 0;
            model.bzz2 = 55;
            model.bzz3 = 65;
            model.qsz1 = 0;
            model.qsz2 = 55;
            model.qsz3 = 65;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            // bzzid is assigned before yhid in this block; the order has no effect because both
            // are plain property sets before AddSql.
            model = new db.StandardEntry();
            model.bzzid = 7;
            model.yhid = currentOperator.yhid;
            model.lb = lb;
            model.xm = "nlfb_zc";
            model.bzz1 = 0;
            model.bzz2 = 15;
            model.bzz3 = 35;
            model.qsz1 = 0;
            model.qsz2 = 15;
            model.qsz3 = 35;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 8;
            model.lb = lb;
            model.xm = "nlfb_zhc";
            model.bzz1 = 0;
            model.bzz2 = 20;
            model.bzz3 = 45;
            model.qsz1 = 0;
            model.qsz2 = 20;
            model.qsz3 = 45;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 9;
            model.lb = lb;
            model.xm = "nlfb_wc";
            model.bzz1 = 0;
            model.bzz2 = 20;
            model.bzz3 = 40;
            model.qsz1 = 0;
            model.qsz2 = 20;
            model.qsz3 = 40;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 10;
            model.lb = lb;
            model.xm = "nlfb_dx";
            model.bzz1 = 0;
            model.bzz2 = 0;
            model.bzz3 = 20;
            model.qsz1 = 0;
            model.qsz2 = 0;
            model.qsz3 = 20;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            // Rows 11 to 13 have all six values set to 0.
            model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 11;
            model.lb = lb;
            model.xm = "dbzly_dw";
            model.bzz1 = 0;
            model.bzz2 = 0;
            model.bzz3 = 0;
            model.qsz1 = 0;
            model.qsz2 = 0;
            model.qsz3 = 0;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 12;
            model.lb = lb;
            model.xm = "dbzly_zw";
            model.bzz1 = 0;
            model.bzz2 = 0;
            model.bzz3 = 0;
            model.qsz1 = 0;
            model.qsz2 = 0;
            model.qsz3 = 0;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 13;
            model.lb = lb;
            model.xm = "dbzly_dl";
            model.bzz1 = 0;
            model.bzz2 = 0;
            model.bzz3 = 0;
            model.qsz1 = 0;
            model.qsz2 = 0;
            model.qsz3 = 0;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
            // Row 14 is the last one added, so after InitBzz the table holds bzzid 1 to 14 for the
            // lb.
            model = new db.StandardEntry();
            model.yhid = currentOperator.yhid;
            model.bzzid = 14;
            model.lb = lb;
            model.xm = "dbzly_yz";
            model.bzz1 = 0;
            model.bzz2 = 40;
            model.bzz3 = 50;
            model.qsz1 = 0;
            model.qsz2 = 40;
            model.qsz3 = 50;
            model.zt = 0;
            model.dwid = currentOperator.dwid;
            model.cjrq = DateTime.Now;
            model.bbh = DateTime.Now;
            model.cjczyid = currentOperator.ryid;
            model.cjczyxm = currentOperator.xm;
            list.Add(BusinessLayer.bDmyyfxbzz.AddSql(model));
        }

        /// <summary>
        /// 修改标准值
        /// </summary>
        /// <returns></returns>
        public string UpdateBzz()
        {
            try
            {
                //人员权限
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_bzz", "edit", ref strCode, ref strMsg))
                {
                    // Statements are collected here and sent together to ExecuteSqlTran after the
                    // loop.
                    ArrayList commands = new ArrayList();
                    string arrData = request["arrData"];

                    if (string.IsNullOrEmpty(arrData))
                    {
                        strMsg = "修改数据不能为空";
                        // Returns early from inside the try with strCode unchanged, so the
                        // response carries "修改数据不能为空" without the 200 code.
                        return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
                    }

                    // arrData must be a JSON array; malformed text makes JArray.Parse throw, and
                    // the catch reports the exception message.
                    JArray jar = JArray.Parse(arrData);
                    if (jar.Count > 0)
                    {
                        foreach (var item in jar)
                        {
                            // Each element selects its row by bzzid and lb, together with the
                            // operator's yhid and dwid.
                            int bzzid = Convert.ToInt32(item["bzzid"]);
                            string lb = Convert.ToString(item["lb"]);
                            db.StandardEntry model = BusinessLayer.bDmyyfxbzz.GetModel(currentOperator.yhid, bzzid, lb, currentOperator.dwid);
                            // Elements that match no row are skipped without any message, and the
                            // rest are still updated.
                            if (model != null)
                            {
                                // Only qsz1..qsz3 change; bzz1..bzz3 keep the values written by
                                // InitData. A missing key gives a null token, which
                                // Convert.ToInt32 turns into 0.
                                model.qsz1 = Convert.ToInt32(item["qsz1"]);
                                model.qsz2 = Convert.ToInt32(item["qsz2"]);
                                model.qsz3 = Convert.ToInt32(item["qsz3"]);
                                model.gxrq = DateTime.Now;
                                commands.Add(BusinessLayer.bDmyyfxbzz.UpdateSql(model));
                            }
                        }
                        // Runs even when no element matched, in which case the list is empty and
                        // the method still reports 200.
                        JDBGeneral.DbHelper.ExecuteSqlTran(commands);
                        strCode = JGeneral.StatusCode._200;
                        strMsg = "修改成功";
                    }
                    else
                    {
                        strMsg = "修改的数据为空";
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 删除标准值
        /// </summary>
        /// <returns></returns>
        public string DeleteBzz()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_bzz", "delete", ref strCode, ref strMsg))
                {
                    // Convert.ToInt32 turns a missing bzzid into 0 and throws on non-numeric text,
                    // which the catch reports.
                    int bzzid = Convert.ToInt32(request["bzzid"]);
                    string lb = request["lb"];
                    // Lookup and delete both use bzzid, lb, yhid and dwid, so a row is only
                    // removed for the operator's own dwid.
                    db.StandardEntry model = BusinessLayer.bDmyyfxbzz.GetModel(currentOperator.yhid, bzzid, lb, currentOperator.dwid);
                    if (model != null)
                    {
                        BusinessLayer.bDmyyfxbzz.Delete(currentOperator.yhid, bzzid, lb, currentOperator.dwid);
                        strCode = JGeneral.StatusCode._200;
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
                strMsg = JGeneral.JString.ReplaceAll(ex.Message.ToString());
            }
            return JGeneral.JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 标准值
        /// </summary>
        /// <param name="model"></param>
        private void BzzModel(db.StandardEntry model)
        {
            // Copies qsz1..qsz3 from the request only when each is non-empty, parsing with
            // Convert.ToInt32; otherwise the stored value stays.
            model.qsz1 = request["qsz1"] != null && !string.IsNullOrEmpty(request["qsz1"]) ? Convert.ToInt32(request["qsz1"]) : model.qsz1;
            model.qsz2 = request["qsz2"] != null && !string.IsNullOrEmpty(request["qsz2"]) ? Convert.ToInt32(request["qsz2"]) : model.qsz2;
            model.qsz3 = request["qsz3"] != null && !string.IsNullOrEmpty(request["qsz3"]) ? Convert.ToInt32(request["qsz3"]) : model.qsz3;
        }

    }
}
