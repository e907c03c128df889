/*
 * Handles request-driven add, update, delete and list operations for several diagnosis-related
 * tables and one age-range table, and each public method returns a JSON callback string. Every
 * public method follows the same path. AppCheckOperator checks the operator against a table key
 * and an action (browse, add, edit or delete). A private helper binds request fields onto a model,
 * the matching business class saves or queries it, and JString.CallBackCode wraps strCode, strMsg
 * and the json buffer into the reply. The constructor fixes the request and the operator, and each
 * lookup and list is scoped to that operator's yhid. Exceptions are caught inside each public
 * method and returned as the message.
 */
using db;
using BusinessLayer;
using eroStandComm;
using JDBGeneral;
using JGeneral;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;

namespace App.Etbj
{
    public partial class CheckupRecordHandler
    {
        /// <summary>
        /// The operator used by every permission check and every yhid-scoped lookup. It is set once
        /// in the constructor, either from the caller's object or loaded from request fields.
        /// </summary>
        private loginCzy currentOperator;
        private HttpRequest request;
        /// <summary>
        /// Reply code. The constructor sets it to StatusCode._400, and methods set StatusCode._200
        /// only after their operation completes. An early exit or a caught exception therefore
        /// leaves the failure code, unless AppCheckOperator has written another one, since it
        /// receives this field by reference.
        /// </summary>
        private string strCode = string.Empty;
        /// <summary>
        /// Reply message. Depending on the branch that ran, it holds a success text, the not-found
        /// text, the validation errors from BjzsDataCheck, or the filtered exception message.
        /// </summary>
        private string strMsg = string.Empty;
        /// <summary>
        /// Buffer for the data part of the reply. Methods only append to it, and each reply sends
        /// its whole content, so calls made on the same instance share what is already here.
        /// </summary>
        StringBuilder json = new StringBuilder();
        private int pageCurrent = 1;
        private int pageSize = 1500;
        private int rangeStart = 1;
        private int rangeEnd = 20;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="res">Request</param>
        /// <param name="_Czy">操作员对象</param>
        public CheckupRecordHandler(HttpRequest res, object _Czy)
        {
            // The request is kept for the life of the handler because the binding helpers and list
            // filters read from it later.
            request = res;
            // Starting at the failure code means any method that never reaches its success branch
            // replies with 400 without having to set the code itself.
            strCode = StatusCode._400;
            strMsg = string.Empty;
            // A non-null _Czy is cast straight to loginCzy, so any other type throws
            // InvalidCastException out of the constructor, which has no try block. With null, the
            // operator is loaded from the czyid and czy_ksid request fields instead.
            if (_Czy != null)
            {
                currentOperator = (loginCzy)_Czy;
            }
            else
            {
                //获取账户相关
                currentOperator = BusinessLayer.bLoginCzy.LoadCzy(request["czyid"], request["czy_ksid"]);
            }
        }

        #region 标准诊断

        /// <summary>
        /// 获取诊断列表
        /// </summary>
        public string GetBzzdList()
        {
            try
            {
                // Browsing bz_et_bzzd rows is checked against the bz_et_bzzd_dz browse permission,
                // the same key the link methods below use.
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_dz", "browse", ref strCode, ref strMsg))
                {
                    // A missing dl becomes an empty string, so the filter then matches rows whose
                    // dl is empty. Each single quote is doubled so the value stays inside the
                    // quoted SQL literal; for example, a'b becomes a''b.
                    string dl = (request["dl"] ?? string.Empty).Replace("'", "''");
                    // The fragment opens with "and" and ends with its own order by clause. It is
                    // written to follow an existing where condition, not to stand alone.
                    string whereExp = $@" and dl='{dl}' order by yl asc";
                    List<bz_et_bzzd> pagerReturn = bBzetbzzd.GetModelFilter(currentOperator.yhid, whereExp);
                    // An empty result appends nothing, so the reply carries code 200 with an empty
                    // data value, not an empty array.
                    if (pagerReturn.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(pagerReturn));
                    }
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (System.Exception excep)
            {
                // Only the message is replaced. strCode keeps whatever value it held when the
                // exception was thrown.
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            // TrimEnd(',') strips trailing commas from the buffer. A serialized list ends in a
            // bracket, so here the text is left unchanged.
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// 诊断定值新增
        /// </summary>
        /// <returns></returns>
        public string AddStandardItemLink()
        {
            try
            {
                // yhid and the time stamp are set by the server before binding. BzzddzModel does
                // not write them, so the request cannot change either.
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_dz", "add", ref strCode, ref strMsg))
                {
                    bz_et_bzzd_dz model = new bz_et_bzzd_dz();
                    model.yhid = currentOperator.yhid;
                    // A new id is made from the operator's dwid before the request fields are
                    // bound. BzzddzModel replaces it with any bzzdmxid the client sends.
                    model.bzzdmxid = JImportData.GetTableid (currentOperator.dwid);
                   
                    model.last_modified = DateTime.Now;
                    // Binding runs after the defaults so request values win for the fields it
                    // handles. A non-numeric xh makes Convert.ToInt32 throw, and the catch returns
                    // that message with the failure code before anything is added.
                    BzzddzModel(model);
                    bBzetbzzddz.Add(model);
                    // Unlike AddGrowthRecord, the new row is not written into data, so the client
                    // does not receive the generated bzzdmxid in the reply.
                    strCode = StatusCode._200;
                    strMsg = "新增成功";
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));


        }
        /// <summary>
        /// 诊断定值修改
        /// </summary>
        /// <returns></returns>
        public string UpdateStandardItemLink()
        {
            try
            {
                // The edit follows load, bind, save. The row is fetched by bzzdmxid together with
                // the operator's yhid, so a row with that id under another yhid is reported as not
                // existing.
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_dz", "edit", ref strCode, ref strMsg))
                {
                    string bzzdmxid = request["bzzdmxid"];
                    bz_et_bzzd_dz model = bBzetbzzddz.GetModel(bzzdmxid, currentOperator.yhid);
                    if (model != null)
                    {
                      
                        // last_modified is stamped before binding. BzzddzModel does not set it, so
                        // the stamp reaches the update.
                        model.last_modified = DateTime.Now;
                        // Fields absent from the request keep their stored values, so a partial
                        // update needs only bzzdmxid and the changed fields.
                        BzzddzModel(model);
                        bBzetbzzddz.Update(model);
                        strCode = StatusCode._200;
                        strMsg = "修改成功";
                    }
                    else
                    {
                        // strCode is still the failure value, so the client sees this message with
                        // code 400.
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// 诊断定值删除
        /// </summary>
        /// <returns></returns>
        public string DeleteBzzddz()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_dz", "delete", ref strCode, ref strMsg))
                {
                    string bzzdmxid = request["bzzdmxid"];
                    // The row is loaded only to confirm it exists under the operator's yhid. The
                    // delete is then issued with the same id and yhid.
                    bz_et_bzzd_dz model = bBzetbzzddz.GetModel(bzzdmxid, currentOperator.yhid);
                    if (model != null)
                    {
                        bBzetbzzddz.Delete(bzzdmxid, currentOperator.yhid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// 查询诊断定值
        /// </summary>
        /// <returns></returns>
        public string GetBzzddzList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_dz", "browse", ref strCode, ref strMsg))
                {
                    // An absent bzzdid becomes an empty filter value, which lists rows whose
                    // bzzdid is empty, not all rows. Quotes are doubled as in GetBzzdList.
                    string bzzdid = (request["bzzdid"] ?? string.Empty).Replace("'", "''");
                   
                    // Rows come back in ascending xh, the sort value that BzzddzModel binds from
                    // the request.
                    string whereExp = $@" and bzzdid='{bzzdid}' order by xh asc";
                    List<bz_et_bzzd_dz> pagerReturn = bBzetbzzddz.GetModelFilter(currentOperator.yhid, whereExp);
                    if (pagerReturn.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(pagerReturn));
                    }
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));


        }
        /// <summary>
        /// Copies request fields onto the model using one rule per field kind. A string field is
        /// replaced whenever its key is present, even by an empty string, and kept when the key is
        /// absent. xh is replaced only by a non-empty value, which must parse as an Int32. For
        /// example, sm= with no value clears sm, while xh= leaves xh unchanged.
        /// </summary>
        private void BzzddzModel(bz_et_bzzd_dz model)
        {
            model.bzzdid = request["bzzdid"] == null ? model.bzzdid : Convert.ToString(request["bzzdid"]);
            model.sm = request["sm"] == null ? model.sm : Convert.ToString(request["sm"]);
            model.xh = (request["xh"]!=null&& !string.IsNullOrEmpty(request["xh"])) ? Convert.ToInt32(request["xh"]) : model.xh;
            // On update this writes back the id that was used to load the row. If the client sends
            // a different bzzdmxid, the model carries that other id into Update.
            model.bzzdmxid = request["bzzdmxid"] == null ? model.bzzdmxid : Convert.ToString(request["bzzdmxid"]);
            model.zd = request["zd"] == null ? model.zd : Convert.ToString(request["zd"]);
        }
        #endregion


        #region 预约项目


        /// <summary>
        /// 诊断预约项目新增
        /// </summary>
        /// <returns></returns>
        public string AddStandardItemNote()
        {
            try
            {
                // Follows the same steps as AddStandardItemLink, against bz_et_bzzd_yy and its own
                // permission key. The generated id is set before BzzdyyModel runs, so a bzzdmxid
                // in the request replaces it.
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_yy", "add", ref strCode, ref strMsg))
                {
                    bz_et_bzzd_yy model = new bz_et_bzzd_yy();
                    model.yhid = currentOperator.yhid;
                    model.bzzdmxid = JImportData.GetTableid(currentOperator.dwid);

                    model.last_modified = DateTime.Now;
                    BzzdyyModel(model);
                    bBzetbzzdyy.Add(model);
                    strCode = StatusCode._200;
                    strMsg = "新增成功";
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));


        }
        /// <summary>
        /// 诊断预约项目修改
        /// </summary>
        /// <returns></returns>
        public string UpdateBzzdyy()
        {
            try
            {
                // The edit permission is checked against bz_et_bzzd_yy. The load-bind-save order
                // and the not-found branch match UpdateStandardItemLink.
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_yy", "edit", ref strCode, ref strMsg))
                {
                    string bzzdmxid = request["bzzdmxid"];
                    bz_et_bzzd_yy model = bBzetbzzdyy.GetModel(bzzdmxid, currentOperator.yhid);
                    if (model != null)
                    {

                        model.last_modified = DateTime.Now;
                        BzzdyyModel(model);
                        bBzetbzzdyy.Update(model);
                        strCode = StatusCode._200;
                        strMsg = "修改成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// 诊断预约项目删除
        /// </summary>
        /// <returns></returns>
        public string DeleteBzzdyy()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_yy", "delete", ref strCode, ref strMsg))
                {
                    string bzzdmxid = request["bzzdmxid"];
                    // The existence check is scoped to the operator's yhid. A missing row returns
                    // the not-found message with code 400 and deletes nothing.
                    bz_et_bzzd_yy model = bBzetbzzdyy.GetModel(bzzdmxid, currentOperator.yhid);
                    if (model != null)
                    {
                        bBzetbzzdyy.Delete(bzzdmxid, currentOperator.yhid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// Same binding rules as BzzddzModel: absent fields are kept, empty strings
        /// overwrite, and an empty xh is ignored.
        /// </summary>
        private void BzzdyyModel(bz_et_bzzd_yy model)
        {
            model.bzzdid = request["bzzdid"] == null ? model.bzzdid : Convert.ToString(request["bzzdid"]);
            model.sm = request["sm"] == null ? model.sm : Convert.ToString(request["sm"]);
            model.xh = (request["xh"] != null && !string.IsNullOrEmpty(request["xh"])) ? Convert.ToInt32(request["xh"]) : model.xh;
            model.bzzdmxid = request["bzzdmxid"] == null ? model.bzzdmxid : Convert.ToString(request["bzzdmxid"]);
            model.zd = request["zd"] == null ? model.zd : Convert.ToString(request["zd"]);
        }
        /// <summary>
        /// 查询诊断预约项目
        /// </summary>
        /// <returns></returns>
        public string GetBzzdyyList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_yy", "browse", ref strCode, ref strMsg))
                {
                    // An absent bzzdid becomes an empty filter value, and quotes are doubled
                    // before the value is placed in the fragment.
                    string bzzdid = (request["bzzdid"] ?? string.Empty).Replace("'", "''");

                    // No direction is given, so the rows are sorted in the database's default
                    // ascending order on xh.
                    string whereExp = $@" and bzzdid='{bzzdid}' order by xh";
                    List<bz_et_bzzd_yy> pagerReturn = bBzetbzzdyy.GetModelFilter(currentOperator.yhid, whereExp);
                    if (pagerReturn.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(pagerReturn));
                    }
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));


        }
        #endregion


        #region 非预约项目


        /// <summary>
        /// 诊断非预约项目新增
        /// </summary>
        /// <returns></returns>
        public string AddStandardItemSummary()
        {
            try
            {
                // Adds a bz_et_bzzd_hj row through the same flow as the other add methods.
                // Server-set yhid, generated id and time stamp come first, then BzzdhjModel binds
                // the request, then bBzetbzzdhj.Add saves.
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_hj", "add", ref strCode, ref strMsg))
                {
                    bz_et_bzzd_hj model = new bz_et_bzzd_hj();
                    model.yhid = currentOperator.yhid;
                    model.bzzdmxid = JImportData.GetTableid(currentOperator.dwid);

                    model.last_modified = DateTime.Now;
                    BzzdhjModel(model);
                    bBzetbzzdhj.Add(model);
                    strCode = StatusCode._200;
                    strMsg = "新增成功";
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));


        }
        /// <summary>
        /// 诊断非预约项目修改
        /// </summary>
        /// <returns></returns>
        public string UpdateStandardItemSummary()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_hj", "edit", ref strCode, ref strMsg))
                {
                    string bzzdmxid = request["bzzdmxid"];
                    // The lookup uses bzzdmxid together with yhid, so only the operator's own rows
                    // can be edited through this method.
                    bz_et_bzzd_hj model = bBzetbzzdhj.GetModel(bzzdmxid, currentOperator.yhid);
                    if (model != null)
                    {

                        model.last_modified = DateTime.Now;
                        BzzdhjModel(model);
                        bBzetbzzdhj.Update(model);
                        strCode = StatusCode._200;
                        strMsg = "修改成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// 诊断非预约项目删除
        /// </summary>
        /// <returns></returns>
        public string DeleteBzzdhj()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_hj", "delete", ref strCode, ref strMsg))
                {
                    string bzzdmxid = request["bzzdmxid"];
                    // The row must exist under the operator's yhid before bBzetbzzdhj.Delete is
                    // called; otherwise the not-found message is returned.
                    bz_et_bzzd_hj model = bBzetbzzdhj.GetModel(bzzdmxid, currentOperator.yhid);
                    if (model != null)
                    {
                        bBzetbzzdhj.Delete(bzzdmxid, currentOperator.yhid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// Binds the same five request keys with the same rules as BzzddzModel. Present string keys
        /// overwrite, absent keys keep the current value, and xh needs a non-empty integer.
        /// </summary>
        private void BzzdhjModel(bz_et_bzzd_hj model)
        {
            model.bzzdid = request["bzzdid"] == null ? model.bzzdid : Convert.ToString(request["bzzdid"]);
            model.sm = request["sm"] == null ? model.sm : Convert.ToString(request["sm"]);
            model.xh = (request["xh"] != null && !string.IsNullOrEmpty(request["xh"])) ? Convert.ToInt32(request["xh"]) : model.xh;
            model.bzzdmxid = request["bzzdmxid"] == null ? model.bzzdmxid : Convert.ToString(request["bzzdmxid"]);
            model.zd = request["zd"] == null ? model.zd : Convert.ToString(request["zd"]);
        }

        /// <summary>
        /// 查询诊断非预约项目
        /// </summary>
        /// <returns></returns>
        public string GetBzzdhjList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_hj", "browse", ref strCode, ref strMsg))
                {
                    // The escaped bzzdid is the only request value in this query. The operator's
                    // yhid is passed separately to GetModelFilter.
                    string bzzdid = (request["bzzdid"] ?? string.Empty).Replace("'", "''");

                    string whereExp = $@" and bzzdid='{bzzdid}' order by xh";
                    List<bz_et_bzzd_hj> pagerReturn = bBzetbzzdhj.GetModelFilter(currentOperator.yhid, whereExp);
                    if (pagerReturn.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(pagerReturn));
                    }
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));


        }
        #endregion

        #region 复查

        /// <summary>
        /// 诊断复查新增
        /// </summary>
        /// <returns></returns>
        public string AddBzzdss()
        {
            try
            {
                // Adds a bz_et_bzzd_ss row. The permission key, the business class and the binding
                // helper differ from the other regions, but the order of steps is the same.
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_ss", "add", ref strCode, ref strMsg))
                {
                    bz_et_bzzd_ss model = new bz_et_bzzd_ss();
                    model.yhid = currentOperator.yhid;
                    model.bzzdmxid = JImportData.GetTableid(currentOperator.dwid);

                    model.last_modified = DateTime.Now;
                    BzzdssModel(model);
                    bBzetbzzdss.Add(model);
                    strCode = StatusCode._200;
                    strMsg = "新增成功";
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));


        }
        /// <summary>
        /// 诊断复查修改
        /// </summary>
        /// <returns></returns>
        public string UpdateBzzdss()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_ss", "edit", ref strCode, ref strMsg))
                {
                    string bzzdmxid = request["bzzdmxid"];
                    // Loaded by bzzdmxid and yhid. A null result means no such row for this
                    // operator and leads to the not-found branch.
                    bz_et_bzzd_ss model = bBzetbzzdss.GetModel(bzzdmxid, currentOperator.yhid);
                    if (model != null)
                    {

                        model.last_modified = DateTime.Now;
                        BzzdssModel(model);
                        bBzetbzzdss.Update(model);
                        strCode = StatusCode._200;
                        strMsg = "修改成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// 诊断复查删除
        /// </summary>
        /// <returns></returns>
        public string DeleteBzzdss()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_ss", "delete", ref strCode, ref strMsg))
                {
                    string bzzdmxid = request["bzzdmxid"];
                    // The existence check comes before the delete so a missing id gives the
                    // not-found text instead of a silent success.
                    bz_et_bzzd_ss model = bBzetbzzdss.GetModel(bzzdmxid, currentOperator.yhid);
                    if (model != null)
                    {
                        bBzetbzzdss.Delete(bzzdmxid, currentOperator.yhid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// Binds bzzdid, sm, xh, bzzdmxid and zd using the same present-overwrites, absent-keeps
        /// rules, with xh taken only from a non-empty integer.
        /// </summary>
        private void BzzdssModel(bz_et_bzzd_ss model)
        {
            model.bzzdid = request["bzzdid"] == null ? model.bzzdid : Convert.ToString(request["bzzdid"]);
            model.sm = request["sm"] == null ? model.sm : Convert.ToString(request["sm"]);
            model.xh = (request["xh"] != null && !string.IsNullOrEmpty(request["xh"])) ? Convert.ToInt32(request["xh"]) : model.xh;
            model.bzzdmxid = request["bzzdmxid"] == null ? model.bzzdmxid : Convert.ToString(request["bzzdmxid"]);
            model.zd = request["zd"] == null ? model.zd : Convert.ToString(request["zd"]);
        }
        /// <summary>
        /// 查询诊断复查
        /// </summary>
        /// <returns></returns>
        public string GetBzzdssList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_ss", "browse", ref strCode, ref strMsg))
                {
                    // An absent bzzdid filters on an empty id. The quote doubling keeps the
                    // request value inside its SQL literal.
                    string bzzdid = (request["bzzdid"] ?? string.Empty).Replace("'", "''");

                    string whereExp = $@" and bzzdid='{bzzdid}' order by xh";
                    List<bz_et_bzzd_ss> pagerReturn = bBzetbzzdss.GetModelFilter(currentOperator.yhid, whereExp);
                    if (pagerReturn.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(pagerReturn));
                    }
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));


        }

        #endregion


        #region 管控目标

        /// <summary>
        /// 诊断管控目标新增
        /// </summary>
        /// <returns></returns>
        public string AddStandardItemReply()
        {
            try
            {
                // Adds a bz_et_bzzd_hl row under the bz_et_bzzd_hl add permission. The generated
                // id comes from the operator's dwid and can be replaced by a bzzdmxid in the
                // request.
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_hl", "add", ref strCode, ref strMsg))
                {
                    bz_et_bzzd_hl model = new bz_et_bzzd_hl();
                    model.yhid = currentOperator.yhid;
                    model.bzzdmxid = JImportData.GetTableid( currentOperator.dwid);

                    model.last_modified = DateTime.Now;
                    BzzdhlModel(model);
                    bBzetbzzdhl.Add(model);
                    strCode = StatusCode._200;
                    strMsg = "新增成功";
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));


        }
        /// <summary>
        /// 诊断管控目标修改
        /// </summary>
        /// <returns></returns>
        public string UpdateBzzdhl()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_hl", "edit", ref strCode, ref strMsg))
                {
                    string bzzdmxid = request["bzzdmxid"];
                    // Load-bind-save as in the other update methods. yhid limits the lookup to the
                    // operator's own rows.
                    bz_et_bzzd_hl model = bBzetbzzdhl.GetModel(bzzdmxid, currentOperator.yhid);
                    if (model != null)
                    {

                        model.last_modified = DateTime.Now;
                        BzzdhlModel(model);
                        bBzetbzzdhl.Update(model);
                        strCode = StatusCode._200;
                        strMsg = "修改成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// 诊断管控目标删除
        /// </summary>
        /// <returns></returns>
        public string DeleteBzzdhl()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_hl", "delete", ref strCode, ref strMsg))
                {
                    string bzzdmxid = request["bzzdmxid"];
                    // Deletes only after the row is found under the operator's yhid. strCode stays
                    // at failure when it is not found.
                    bz_et_bzzd_hl  model = bBzetbzzdhl.GetModel(bzzdmxid, currentOperator.yhid);
                    if (model != null)
                    {
                        bBzetbzzdhl.Delete(bzzdmxid, currentOperator.yhid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// Uses the same binding rules as the other diagnosis helpers, so an empty string clears a
        /// text field but an empty xh is ignored.
        /// </summary>
        private void BzzdhlModel(bz_et_bzzd_hl model)
        {
            model.bzzdid = request["bzzdid"] == null ? model.bzzdid : Convert.ToString(request["bzzdid"]);
            model.sm = request["sm"] == null ? model.sm : Convert.ToString(request["sm"]);
            model.xh = (request["xh"] != null && !string.IsNullOrEmpty(request["xh"])) ? Convert.ToInt32(request["xh"]) : model.xh;
            model.bzzdmxid = request["bzzdmxid"] == null ? model.bzzdmxid : Convert.ToString(request["bzzdmxid"]);
            model.zd = request["zd"] == null ? model.zd : Convert.ToString(request["zd"]);
        }
        /// <summary>
        /// 查询诊断管控目标
        /// </summary>
        /// <returns></returns>
        public string GetBzzdhlList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bzzd_hl", "browse", ref strCode, ref strMsg))
                {
                    // The filter value is taken from bzzdid with quotes doubled. The result is
                    // ordered by xh in the default ascending direction.
                    string bzzdid = (request["bzzdid"] ?? string.Empty).Replace("'", "''");

                    string whereExp = $@" and bzzdid='{bzzdid}' order by xh";
                    List<bz_et_bzzd_hl> pagerReturn = bBzetbzzdhl.GetModelFilter(currentOperator.yhid, whereExp);
                    if (pagerReturn.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(pagerReturn));
                    }
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));


        }
        #endregion


        #region 标准检测

        /// <summary>
        /// Creates a bz_et_bjzs row. The server fills the id, creator id and name, creation date,
        /// zt of 0 and the time stamp. BjzsModel then binds the request and derives the start and
        /// end months, and BjzsDataCheck must return an empty string before the row is saved. On
        /// success the saved model is serialized into data, so the client receives the generated
        /// bjzsid.
        /// </summary>
        public string AddGrowthRecord()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bjzs", "add", ref strCode, ref strMsg))
                {
                    bz_et_bjzs model = new bz_et_bjzs();
                    model.yhid = currentOperator.yhid;
                    model.bjzsid = JImportData.GetTableid(currentOperator.dwid);
                    model.cjczyid = currentOperator.ryid;
                    model.cjczyxm = currentOperator.xm;
                    model.cjrq = DateTime.Now;
                    model.zt = 0;
                    model.last_modified = DateTime.Now;
                    BjzsModel(model);
                    // Validation runs after binding, so it sees the merged values. Every failed
                    // rule adds its own text, and the texts are joined into one string.
                    string strError = BjzsDataCheck(model);
                    if (string.IsNullOrEmpty(strError))
                    {
                        bBzetbjzs.Add(model);
                        json.Append(JsonConvert.SerializeObject(model));
                        strCode = StatusCode._200;
                        strMsg = "新增成功";
                    }
                    else
                    {
                        // Nothing is saved and strCode stays at failure. The message lists every
                        // failed rule, not only the first.
                        strMsg = strError;
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        /// <summary>
        /// Updates a bz_et_bjzs row found by bjzsid and yhid. It records the updating operator and
        /// date, rebinds the request, and revalidates before saving. The updated row is not written
        /// into data.
        /// </summary>
        public string UpdateBjzs()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bjzs", "edit", ref strCode, ref strMsg))
                {
                    string bjzsid = request["bjzsid"];
                    bz_et_bjzs model = bBzetbjzs.GetModel(bjzsid, currentOperator.yhid);
                    if (model != null)
                    {
                        // Updater fields are set on every edit, and the creator fields are kept as
                        // loaded.
                        model.gxczyid = currentOperator.ryid;
                        model.gxczyxm = currentOperator.xm;
                        model.gxrq = DateTime.Now;
                       
                        model.last_modified = DateTime.Now;
                        // The start and end months are recomputed from the merged values. Sending
                        // only yl1 therefore still yields a qsyl built from the stored nl1.
                        BjzsModel(model);
                        string strError = BjzsDataCheck(model);
                        if (string.IsNullOrEmpty(strError))
                        {
                            bBzetbjzs.Update(model);
                            strCode = StatusCode._200;
                            strMsg = "修改成功";
                        }
                        else
                        {
                            strMsg = strError;
                        }
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }

        public string DeleteBjzs()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bjzs", "delete", ref strCode, ref strMsg))
                {
                    string bjzsid = request["bjzsid"];
                    // Deletes by bjzsid only after the row is confirmed under the operator's yhid.
                    bz_et_bjzs model = bBzetbjzs.GetModel(bjzsid, currentOperator.yhid);
                    if (model != null)
                    {
                        bBzetbjzs.Delete(bjzsid, currentOperator.yhid);
                        strCode = StatusCode._200;
                        strMsg = "删除成功";
                    }
                    else
                    {
                        strMsg = "数据不存在";
                    }
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// Integer fields follow the xh rule of the other helpers: an absent or empty value keeps
        /// the current value, and any other value must parse. String fields are replaced whenever
        /// their key is present.
        /// </summary>
        private void BjzsModel(bz_et_bjzs model)
        {

            model.nl1 = (request["nl1"] != null && !string.IsNullOrEmpty(request["nl1"])) ? Convert.ToInt32(request["nl1"]) : model.nl1;
            model.yl1 = (request["yl1"] != null && !string.IsNullOrEmpty(request["yl1"])) ? Convert.ToInt32(request["yl1"]) : model.yl1;
            // The start month is years times twelve plus months, taken after merging; for example,
            // nl1 2 and yl1 6 give 30. It is recomputed on every bind, and no qsyl value is read
            // from the request.
            model.qsyl = model.nl1 * 12 + model.yl1;
            model.nl2 = (request["nl2"] != null && !string.IsNullOrEmpty(request["nl2"])) ? Convert.ToInt32(request["nl2"]) : model.nl2;
            model.yl2 = (request["yl2"] != null && !string.IsNullOrEmpty(request["yl2"])) ? Convert.ToInt32(request["yl2"]) : model.yl2;
            // The end month uses the same formula on nl2 and yl2; for example, nl2 3 and yl2 0
            // give 36.
            model.zzyl = model.nl2 * 12 + model.yl2;
            model.szfy = request["szfy"] == null ? model.szfy : Convert.ToString(request["szfy"]);
            model.zltlfy = request["zltlfy"] == null ? model.zltlfy : Convert.ToString(request["zltlfy"]);
            model.hlwy = request["hlwy"] == null ? model.hlwy : Convert.ToString(request["hlwy"]);
            model.zltlpy = request["zltlpy"] == null ? model.zltlpy : Convert.ToString(request["zltlpy"]);
            model.ylyd = request["ylyd"] == null ? model.ylyd : Convert.ToString(request["ylyd"]);
            // bbh is set only from a non-empty value, which is passed through JString.GMTToLocal.
            // An empty or absent bbh keeps the current value.
            model.bbh = (request["bbh"] != null && !string.IsNullOrEmpty(request["bbh"])) ? JString.GMTToLocal(request["bbh"]) : model.bbh;
        }
        /// <summary>
        /// Lists all bz_et_bjzs rows of the operator's yhid with no request filter, sorted by nl1
        /// then yl1. When yl1 stays between 0 and 11, this is also ascending qsyl.
        /// </summary>
        public string GetBjzsList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_bjzs", "browse", ref strCode, ref strMsg))
                {
                  
                    string whereExp = $@" order by nl1,yl1";
                    List<bz_et_bjzs> pagerReturn = bBzetbjzs.GetModelFilter(currentOperator.yhid, whereExp);
                    if (pagerReturn.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(pagerReturn));
                    }
                    strCode = StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (System.Exception excep)
            {
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }
        /// <summary>
        /// Returns an empty string when every rule passes. Otherwise it returns the messages of the
        /// failed rules, concatenated in the order they are checked. Unset integers and dates are
        /// detected by comparing with the DefaultValue sentinels.
        /// </summary>
        public string BjzsDataCheck(bz_et_bjzs model)
        {
            StringBuilder builder = new StringBuilder();
            if (string.IsNullOrEmpty(model.bjzsid))
            {
                builder.Append("bjzsid不能为空!");
            }
            if (model.last_modified == DefaultValue.DefaultValueForNullDate)
            {
                builder.Append("更新时间不能为空!");
            }
            if (model.nl1 == DefaultValue.DefaultValueForInt)
            {
                builder.Append("年龄1不能为空!");
            }
            if (model.nl2 == DefaultValue.DefaultValueForInt)
            {
                builder.Append("年龄2不能为空!");
            }
            if (model.qsyl == DefaultValue.DefaultValueForInt)
            {
                builder.Append("起始月龄不能为空!");
            }
            if (string.IsNullOrEmpty(model.yhid))
            {
                builder.Append("yhid不能为空!");
            }
            if (model.yl1 == DefaultValue.DefaultValueForInt)
            {
                builder.Append("月龄1不能为空!");
            }
            if (model.yl2 == DefaultValue.DefaultValueForInt)
            {
                builder.Append("月龄2不能为空!");
            }
            if (model.zzyl == DefaultValue.DefaultValueForInt)
            {
                builder.Append("终止月龄不能为空!");
            }
            return builder.ToString();
        }
        #endregion


        #region 标准诊断
        /// <summary>
        /// 新增标准诊断
        /// </summary>
        /// <returns></returns>
        public string AddGrowthTarget()
        {
            // Adds a BjzdRecord through bBzetzabjzd under the bz_et_za_bjzd add permission. Unlike
            // the other add methods, its key field is bzzdid, taken from GetBjzdBzzdid instead of
            // a table id built from dwid.
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "bz_et_za_bjzd", "add", ref strCode, ref strMsg))
                {
                    BjzdRecord model = new BjzdRecord();
                    model.yhid = currentOperator.yhid;
                    model.bzzdid = GetBjzdBzzdid();
                   
                    model.last_modified = DateTime.Now;
                    BjzdModel(model);
                    bBzetzabjzd.Add(model);
                    
                    // The whole model is serialized after saving, so the client receives the
                    // bzzdid and fields it holds after binding.
                    json.Append(JsonConvert.SerializeObject(model));
                    strCode = StatusCode._200;
                    strMsg = "新增成功";
                }
            }
            catch (System.Exception excep)
            {
                // Any failure in id generation, binding or saving ends here. The reply keeps the
                // failure code unless it had already been changed.
                strMsg = JString.ReplaceAll(excep.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(','));
        }


        #endregion






    }
}
