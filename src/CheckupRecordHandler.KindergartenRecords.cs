/*
 * Handles create, update, delete, list and transfer requests for three record kinds: kindergarten
 * institution records, class records and student enrolment records. Kindergarten records have a
 * request mapper and a validator. Each action method on class or enrolment records first asks
 * BusinessLayer.bLoginCzy.AppCheckOperator whether the current operator may perform that action on
 * the named table. It then loads or builds a model, overlays request values through a private
 * mapper, validates with a DataCheck method and hands the model to the matching BusinessLayer
 * service. Results pass through the class's shared strCode, strMsg and json members and are packed
 * into one reply by JString.CallBackCode, and an exception inside an action becomes the reply
 * message instead of escaping.
 */
using db;
using eroStandComm;
using JDBGeneral;
using JGeneral;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace App.Etbj
{
    /// <summary>
    /// CheckupRecordHandler 的摘要说明
    /// </summary>
    public partial class CheckupRecordHandler
    {
        #region 添加托儿所（养儿院）信息表（对应数据库sj_jtetbj_jtet_yey表）
        /// <summary>
        /// 添加托儿所（养儿院）信息表
        /// 生成日期:2023-07-17 14:42:42
        /// </summary>
        /// <returns></returns>
        private void JtetyeyModel(sj_jtet_yey model)
        {
            // Copies request values onto an existing model. For text fields, an absent parameter
            // (null) leaves the current value untouched, while a parameter sent empty overwrites
            // it with an empty string. So a client can clear a text field, but not a number, flag
            // or date: those use IsNullOrEmpty, and both absent and empty keep the old value.
            model.bm = request["bm"] == null ? model.bm : Convert.ToString(request["bm"]);//备用号码
            model.mc = request["mc"] == null ? model.mc : Convert.ToString(request["mc"]);//机构名称
            model.nf = request["nf"] == null ? model.nf : Convert.ToString(request["nf"]);//年份
            model.sj = request["sj"] == null ? model.sj : Convert.ToString(request["sj"]);//手机
            model.dz = request["dz"] == null ? model.dz : Convert.ToString(request["dz"]);//地址
            model.lxdh = request["lxdh"] == null ? model.lxdh : Convert.ToString(request["lxdh"]);//联系电话
            model.lxr = request["lxr"] == null ? model.lxr : Convert.ToString(request["lxr"]);//联系人
            // Dates are converted through JString.GMTToLocal; an empty or missing value keeps the
            // model's current date.
            model.jysj = string.IsNullOrEmpty(request["jysj"]) == true ? model.jysj : JString.GMTToLocal(request["jysj"]);//建园时间
            model.xz = request["xz"] == null ? model.xz : Convert.ToString(request["xz"]);//性质
            model.gsd_arrdqid = request["gsd_arrdqid"] == null ? model.gsd_arrdqid : Convert.ToString(request["gsd_arrdqid"]);//工商地地区id
            // The test reads the model after the assignment above. The derived district fields are
            // therefore recomputed whenever the model already carries an area id, even when the
            // request did not send one.
            if (!string.IsNullOrEmpty(model.gsd_arrdqid))
            {
                // GetDqid derives a single district id from the area id string, and the district
                // record fetched for that id supplies the name stored in gsd_dqfhmc.
                model.gsd_dqid = JString.GetDqid(model.gsd_arrdqid);
                DistrictModel xzdq = BusinessLayer.bDmxtglxzdq.GetModel(currentOperator.yhid, model.gsd_dqid);
                model.gsd_dqfhmc = xzdq.dqfhmc;
            }
            // Same derivation as for the gsd_ area, applied here to the current address and
            // written into the xdz_ fields.
            model.xdz_arrdqid = request["xdz_arrdqid"] == null ? model.xdz_arrdqid : Convert.ToString(request["xdz_arrdqid"]);//现地址地区id
            if (!string.IsNullOrEmpty(model.xdz_arrdqid))
            {
                model.xdz_dqid = JString.GetDqid(model.xdz_arrdqid);
                DistrictModel xzdq = BusinessLayer.bDmxtglxzdq.GetModel(currentOperator.yhid, model.xdz_dqid);
                model.xdz_dqfhmc = xzdq.dqfhmc;
            }
            model.xdz_mx = request["xdz_mx"] == null ? model.xdz_mx : Convert.ToString(request["xdz_mx"]);//现地址明细
            // Numeric conversions throw FormatException on text that is not a number, and
            // OverflowException when the value does not fit the target type. For the
            // Convert.ToByte fields below, "300" throws because a byte holds only 0 to 255.
            model.rs_js = string.IsNullOrEmpty(request["rs_js"]) == true ? model.rs_js : Convert.ToInt32(request["rs_js"]);//人数-教师
            model.rs_bjy = string.IsNullOrEmpty(request["rs_bjy"]) == true ? model.rs_bjy : Convert.ToInt32(request["rs_bjy"]);//教辅人数
            model.rs_sgz = string.IsNullOrEmpty(request["rs_sgz"]) == true ? model.rs_sgz : Convert.ToInt32(request["rs_sgz"]);//人数-保育员
            // Convert.ToBoolean accepts only "True" or "False", in any letter case; a value such
            // as "1" throws FormatException.
            model.ty = string.IsNullOrEmpty(request["ty"]) == true ? model.ty : Convert.ToBoolean(request["ty"]);//停业
            model.ty_sj = string.IsNullOrEmpty(request["ty_sj"]) == true ? model.ty_sj : JString.GMTToLocal(request["ty_sj"]);//停业时间
            model.ty_yy = request["ty_yy"] == null ? model.ty_yy : Convert.ToString(request["ty_yy"]);//停业原因
            model.zzjgdm = request["zzjgdm"] == null ? model.zzjgdm : Convert.ToString(request["zzjgdm"]);//组织机构代码
            model.gszxxx = request["gszxxx"] == null ? model.gszxxx : Convert.ToString(request["gszxxx"]);
            // zt is later compared with DefaultValue.DefaultValueForByte by JtetyeyDataCheck, so
            // the value set here decides whether that check passes.
            model.zt = string.IsNullOrEmpty(request["zt"]) == true ? model.zt : Convert.ToByte(request["zt"]);//关系状态
            model.dwid = request["dwid"] == null ? model.dwid : Convert.ToString(request["dwid"]);//所属单位
            model.cjrq = string.IsNullOrEmpty(request["cjrq"]) == true ? model.cjrq : JString.GMTToLocal(request["cjrq"]);//录入日期
            model.cjczyid = request["cjczyid"] == null ? model.cjczyid : Convert.ToString(request["cjczyid"]);//录入人id
            model.cjczyxm = request["cjczyxm"] == null ? model.cjczyxm : Convert.ToString(request["cjczyxm"]);//录入人姓名
            model.gxrq = string.IsNullOrEmpty(request["gxrq"]) == true ? model.gxrq : JString.GMTToLocal(request["gxrq"]);//更新日期
            model.gxczyxm = request["gxczyxm"] == null ? model.gxczyxm : Convert.ToString(request["gxczyxm"]);//更新人姓名
            model.scrq = string.IsNullOrEmpty(request["scrq"]) == true ? model.scrq : JString.GMTToLocal(request["scrq"]);//删除日期
            model.scczyid = request["scczyid"] == null ? model.scczyid : Convert.ToString(request["scczyid"]);//删除操作员id
            model.scczyxm = request["scczyxm"] == null ? model.scczyxm : Convert.ToString(request["scczyxm"]);//删除操作员姓名
            model.jqid = request["jqid"] == null ? model.jqid : Convert.ToString(request["jqid"]);//机器号
            model.last_modified = string.IsNullOrEmpty(request["last_modified"]) == true ? model.last_modified : JString.GMTToLocal(request["last_modified"]);//最后更新时间
            model.cjfl = request["cjfl"] == null ? model.cjfl : Convert.ToString(request["cjfl"]);//创建方式
            model.pybm = request["pybm"] == null ? model.pybm : Convert.ToString(request["pybm"]);//拼音
            model.gsdwid_wsfwzx = request["gsdwid_wsfwzx"] == null ? model.gsdwid_wsfwzx : Convert.ToString(request["gsdwid_wsfwzx"]);//公司单位id-卫生服务中心
            model.gsdwid_zxxx = request["gsdwid_zxxx"] == null ? model.gsdwid_zxxx : Convert.ToString(request["gsdwid_zxxx"]);//公司单位id-市局
            model.jb = request["jb"] == null ? model.jb : Convert.ToString(request["jb"]);//级别
            model.wsbjhgdw = string.IsNullOrEmpty(request["wsbjhgdw"]) == true ? model.wsbjhgdw : Convert.ToBoolean(request["wsbjhgdw"]);//卫生保健合格单位
            model.frdb = request["frdb"] == null ? model.frdb : Convert.ToString(request["frdb"]);//法人代表
            model.bjys_zz = string.IsNullOrEmpty(request["bjys_zz"]) == true ? model.bjys_zz : Convert.ToByte(request["bjys_zz"]);//保健医生-专职
            model.bjys_jz = string.IsNullOrEmpty(request["bjys_jz"]) == true ? model.bjys_jz : Convert.ToByte(request["bjys_jz"]);//保健医生-兼职
            model.zyet_02 = string.IsNullOrEmpty(request["zyet_02"]) == true ? model.zyet_02 : Convert.ToInt32(request["zyet_02"]);//重複兒童2-3歲
            model.zyet_34 = string.IsNullOrEmpty(request["zyet_34"]) == true ? model.zyet_34 : Convert.ToInt32(request["zyet_34"]);//重複兒童3-4歲
            model.zyet_56 = string.IsNullOrEmpty(request["zyet_56"]) == true ? model.zyet_56 : Convert.ToInt32(request["zyet_56"]);//重複兒童5-6歲
            model.bjsmj = string.IsNullOrEmpty(request["bjsmj"]) == true ? model.bjsmj : Convert.ToDecimal(request["bjsmj"]);//保健室面积
            model.bjssbqq = string.IsNullOrEmpty(request["bjssbqq"]) == true ? model.bjssbqq : Convert.ToBoolean(request["bjssbqq"]);//保健室上报区卫健委
            model.wsbjtzs = string.IsNullOrEmpty(request["wsbjtzs"]) == true ? model.wsbjtzs : Convert.ToByte(request["wsbjtzs"]);//卫生保健检查记录本
            model.sqtb = string.IsNullOrEmpty(request["sqtb"]) == true ? model.sqtb : Convert.ToInt32(request["sqtb"]);//实欠托班
            model.wsbjzdjq = string.IsNullOrEmpty(request["wsbjzdjq"]) == true ? model.wsbjzdjq : Convert.ToBoolean(request["wsbjzdjq"]);//卫生保健消毒器
            model.rs_zgzs = string.IsNullOrEmpty(request["rs_zgzs"]) == true ? model.rs_zgzs : Convert.ToByte(request["rs_zgzs"]);//人数-管理员
            model.rs_yz = string.IsNullOrEmpty(request["rs_yz"]) == true ? model.rs_yz : Convert.ToByte(request["rs_yz"]);//保育员总数
            model.rs_byy = string.IsNullOrEmpty(request["rs_byy"]) == true ? model.rs_byy : Convert.ToByte(request["rs_byy"]);//保育员总数-本地
            model.rs_csy = string.IsNullOrEmpty(request["rs_csy"]) == true ? model.rs_csy : Convert.ToByte(request["rs_csy"]);//保育员总数-外省市
            model.rs_qt = string.IsNullOrEmpty(request["rs_qt"]) == true ? model.rs_qt : Convert.ToByte(request["rs_qt"]);//保育员总数-其他
            model.rs_whcd_bk = string.IsNullOrEmpty(request["rs_whcd_bk"]) == true ? model.rs_whcd_bk : Convert.ToByte(request["rs_whcd_bk"]);//学历水平-本科
            model.rs_whcd_dz = string.IsNullOrEmpty(request["rs_whcd_dz"]) == true ? model.rs_whcd_dz : Convert.ToByte(request["rs_whcd_dz"]);//学历水平-大专
            model.rs_whcd_gz = string.IsNullOrEmpty(request["rs_whcd_gz"]) == true ? model.rs_whcd_gz : Convert.ToByte(request["rs_whcd_gz"]);//学历水平-高中
            model.rs_whcd_cz = string.IsNullOrEmpty(request["rs_whcd_cz"]) == true ? model.rs_whcd_cz : Convert.ToByte(request["rs_whcd_cz"]);//学历水平-初中
            model.rs_byy_sgpxz = string.IsNullOrEmpty(request["rs_byy_sgpxz"]) == true ? model.rs_byy_sgpxz : Convert.ToByte(request["rs_byy_sgpxz"]);//受过保健职务培训
            model.rs_csy_sgpxz = string.IsNullOrEmpty(request["rs_csy_sgpxz"]) == true ? model.rs_csy_sgpxz : Convert.ToByte(request["rs_csy_sgpxz"]);
            model.zyet_zs = string.IsNullOrEmpty(request["zyet_zs"]) == true ? model.zyet_zs : Convert.ToInt32(request["zyet_zs"]);//重複兒童總數
            model.bans = string.IsNullOrEmpty(request["bans"]) == true ? model.bans : Convert.ToByte(request["bans"]);//办时
            model.pjnl = string.IsNullOrEmpty(request["pjnl"]) == true ? model.pjnl : Convert.ToByte(request["pjnl"]);//平均年龄
            model.bjys_xm = request["bjys_xm"] == null ? model.bjys_xm : Convert.ToString(request["bjys_xm"]);//保健医生-姓名
            model.bjys_xb = request["bjys_xb"] == null ? model.bjys_xb : Convert.ToString(request["bjys_xb"]);//保健医生-性别
            model.bjys_gznx = request["bjys_gznx"] == null ? model.bjys_gznx : Convert.ToString(request["bjys_gznx"]);//保健医生-工作年限
            model.bjys_sgpxsj = request["bjys_sgpxsj"] == null ? model.bjys_sgpxsj : Convert.ToString(request["bjys_sgpxsj"]);//保健医生-接受過相关卫生保健职务培训时间
            model.bjys_zc = request["bjys_zc"] == null ? model.bjys_zc : Convert.ToString(request["bjys_zc"]);//保健医生-职称
            model.bjy_xm = request["bjy_xm"] == null ? model.bjy_xm : Convert.ToString(request["bjy_xm"]);//保健员-姓名
            model.bjy_xb = request["bjy_xb"] == null ? model.bjy_xb : Convert.ToString(request["bjy_xb"]);//保健员-性别
            model.bjy_gznx = request["bjy_gznx"] == null ? model.bjy_gznx : Convert.ToString(request["bjy_gznx"]);//保健员-工作年限
            model.bjy_sgpxsj = request["bjy_sgpxsj"] == null ? model.bjy_sgpxsj : Convert.ToString(request["bjy_sgpxsj"]);//保健员-接受過相关卫生保健职务培训时间
            model.bjy_zc = request["bjy_zc"] == null ? model.bjy_zc : Convert.ToString(request["bjy_zc"]);//保健员-职称
            model.yygl_dlss = string.IsNullOrEmpty(request["yygl_dlss"]) == true ? model.yygl_dlss : Convert.ToBoolean(request["yygl_dlss"]);//园医-每天来所
            model.yygl_ssdcfx = string.IsNullOrEmpty(request["yygl_ssdcfx"]) == true ? model.yygl_ssdcfx : Convert.ToBoolean(request["yygl_ssdcfx"]);//园医-每天来所进行日常巡查
            model.jbqk_bjry_bjys_pxzwgq = string.IsNullOrEmpty(request["jbqk_bjry_bjys_pxzwgq"]) == true ? model.jbqk_bjry_bjys_pxzwgq : Convert.ToByte(request["jbqk_bjry_bjys_pxzwgq"]);//基本情况-卫生保健人员-保健医生-培訓証未過期
            model.jbqk_bjry_bjys_pxzgq = string.IsNullOrEmpty(request["jbqk_bjry_bjys_pxzgq"]) == true ? model.jbqk_bjry_bjys_pxzgq : Convert.ToByte(request["jbqk_bjry_bjys_pxzgq"]);//基本情况-卫生保健人员-保健医生-培訓証已過期
            model.jbqk_bjry_bjys_wpx = string.IsNullOrEmpty(request["jbqk_bjry_bjys_wpx"]) == true ? model.jbqk_bjry_bjys_wpx : Convert.ToByte(request["jbqk_bjry_bjys_wpx"]);//基本情况-卫生保健人员-保健医生-未培训
            model.jbqk_bjry_bjy_pxzwgq = string.IsNullOrEmpty(request["jbqk_bjry_bjy_pxzwgq"]) == true ? model.jbqk_bjry_bjy_pxzwgq : Convert.ToByte(request["jbqk_bjry_bjy_pxzwgq"]);//基本情况-卫生保健人员-保健员数-培訓証未過期
            model.jbqk_bjry_bjy_pxzgq = string.IsNullOrEmpty(request["jbqk_bjry_bjy_pxzgq"]) == true ? model.jbqk_bjry_bjy_pxzgq : Convert.ToByte(request["jbqk_bjry_bjy_pxzgq"]);//基本情况-卫生保健人员-保健员数-培訓証已過期
            model.jbqk_bjry_bjy_wpx = string.IsNullOrEmpty(request["jbqk_bjry_bjy_wpx"]) == true ? model.jbqk_bjry_bjy_wpx : Convert.ToByte(request["jbqk_bjry_bjy_wpx"]);//基本情况-卫生保健人员-保健员数-未培训
            model.jbqk_lb = request["jbqk_lb"] == null ? model.jbqk_lb : Convert.ToString(request["jbqk_lb"]);//类别
            model.zyet_23 = string.IsNullOrEmpty(request["zyet_23"]) == true ? model.zyet_23 : Convert.ToInt32(request["zyet_23"]);
            model.zyet_45 = string.IsNullOrEmpty(request["zyet_45"]) == true ? model.zyet_45 : Convert.ToInt32(request["zyet_45"]);
            model.zyet_6 = string.IsNullOrEmpty(request["zyet_6"]) == true ? model.zyet_6 : Convert.ToInt32(request["zyet_6"]);
            model.mc_jc = request["mc_jc"] == null ? model.mc_jc : Convert.ToString(request["mc_jc"]);//简称
            model.ls = string.IsNullOrEmpty(request["ls"]) == true ? model.ls : Convert.ToBoolean(request["ls"]);//零收费
            model.zy = string.IsNullOrEmpty(request["zy"]) == true ? model.zy : Convert.ToBoolean(request["zy"]);//转移
            model.yeyzmc = request["yeyzmc"] == null ? model.yeyzmc : Convert.ToString(request["yeyzmc"]);//原幼儿园全称
            model.fy = string.IsNullOrEmpty(request["fy"]) == true ? model.fy : Convert.ToBoolean(request["fy"]);//分园
            model.fy_zyeyid = request["fy_zyeyid"] == null ? model.fy_zyeyid : Convert.ToString(request["fy_zyeyid"]);//保健指导者yeyid
            model.jbqk_bxxkz = string.IsNullOrEmpty(request["jbqk_bxxkz"]) == true ? model.jbqk_bxxkz : Convert.ToBoolean(request["jbqk_bxxkz"]);//不需要卫生许可证
            // Unlike the other fields, an absent or empty jbqk_dl does not keep the stored value:
            // it is reset to "幼儿园", so after this call the field is never empty.
            model.jbqk_dl = string.IsNullOrEmpty(request["jbqk_dl"]) == true ? "幼儿园" : Convert.ToString(request["jbqk_dl"]);//大类
            model.ksbj = request["ksbj"] == null ? model.ksbj : Convert.ToString(request["ksbj"]);//开设班级
        }
        /// <summary>
        /// 托儿所（养儿院）数据格式检验
        /// 生成日期:2023-07-17 14:42:42
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string JtetyeyDataCheck(sj_jtet_yey model)
        {
            // Collects every failed rule into one string, with no separator between messages. An
            // empty result means the model passed, and the Add and Update methods in this class
            // test for exactly that before saving.
            StringBuilder strErr = new StringBuilder();
            if (string.IsNullOrEmpty(model.yeyid))
            {
                strErr.Append("yeyid不能为空!");
            }
            if (string.IsNullOrEmpty(model.dwid))
            {
                strErr.Append("单位id不能为空!");
            }
            if (string.IsNullOrEmpty(model.mc))
            {
                strErr.Append("班级名称不能为空!");
            }
            if (string.IsNullOrEmpty(model.nf))
            {
                strErr.Append("年份不能为空!");
            }
            if (string.IsNullOrEmpty(model.yeyid))
            {
                strErr.Append("yeyid不能为空!");
            }
            if (string.IsNullOrEmpty(model.yhid))
            {
                strErr.Append("yhid不能为空!");
            }
            // zt counts as missing while it still equals the default byte value, so a status must
            // be assigned before validation.
            if (model.zt == DefaultValue.DefaultValueForByte)
            {
                strErr.Append("删除状态不能为空!");
            }
            return strErr.ToString();
        }
        #endregion

        #region 历史卫生保健档案班级基本信息（对应数据库sj_jtet_bj表）
        /// <summary>
        /// 新增历史卫生保健档案班级基本信息
        /// 生成日期:2023-07-14 8:29:55
        /// </summary>
        /// <returns></returns>
        public string AddJtetbj()
        {
            try
            {
                // AppCheckOperator decides whether the operator may add to sj_jtet_bj, and it can
                // set strCode and strMsg through its ref arguments. When it returns false nothing
                // else runs, and those values go back to the client.
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_bj", "add", ref strCode, ref strMsg))
                {
                    sj_jtet_bj model = new sj_jtet_bj();
                    
                    // Key fields are assigned before JtetbjModel runs. That helper only touches
                    // xq, lb, bm, mc, bh and kbsj, so the request cannot overwrite the generated
                    // bjid, the operator's yhid or the current year in nf.
                    model.yhid = currentOperator.yhid;
                    // GetTableid produces the new class id from the operator's unit id.
                    model.bjid = JImportData.GetTableid(currentOperator.dwid);
                    model.nf = DateTime.Now.Year.ToString();
                    // Convert.ToString of a missing parameter returns null, which JtetbjDataCheck
                    // then reports for jj or yeyid.
                    model.jj = Convert.ToString(request["jj"]);
                    model.yeyid= Convert.ToString(request["yeyid"]);
                    JtetbjModel(model);
                    // These are set after the request overlay, so they always come from the
                    // operator and the clock, whatever the client sent.
                    model.dwid = currentOperator.dwid;
                    model.cjczyxm = currentOperator.xm;
                    // A new class record starts with zt set to 0.
                    model.zt = 0;
                    model.cjrq = DateTime.Now;
                    // Only an empty validation result leads to the insert. Otherwise the
                    // concatenated messages become strMsg, and strCode stays as the permission
                    // check left it.
                    string strResult = JtetbjDataCheck(model);
                    if (string.IsNullOrEmpty(strResult))
                    {
                        BusinessLayer.bSjjtetbj.Add(model);
                        // The saved model, including its generated bjid, goes back to the client
                        // as the data part of the reply.
                        json.Append(JsonConvert.SerializeObject(model));
                        strCode = JGeneral.StatusCode._200;
                        strMsg = "新增成功";
                    }
                    else
                    {
                        strMsg = strResult;
                    }
                }
            }
            catch (Exception ex)
            {
                // ReplaceAll is applied to the exception text before it becomes strMsg. strCode is
                // not changed here, so the reply carries whatever code was set before the failure.
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            // TrimEnd strips any trailing commas from the accumulated JSON before CallBackCode
            // wraps code, message and data into the reply.
            return JString.CallBackCode(this.strCode, this.strMsg, "data", this.json.ToString().TrimEnd(new char[] { ',' }));
        }
        /// <summary>
        /// 修改历史卫生保健档案班级基本信息
        /// 生成日期:2023-07-14 8:29:55
        /// </summary>
        /// <returns></returns>
        public string UpdateJtetbj()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_bj", "edit", ref strCode, ref strMsg))
                {
                    string bjid = request["bjid"];
                    string nf = request["nf"];
                    string jj = request["jj"];
                    // A class record is identified by the operator's yhid together with bjid, nf
                    // and jj, all taken from the request. The code treats a null result as not
                    // found and replies that the data does not exist.
                    sj_jtet_bj model = BusinessLayer.bSjjtetbj.GetModel(currentOperator.yhid, bjid,nf,jj);
                    if (model != null)
                    {
                        // Because JtetbjModel never touches the key fields, an edit can change the
                        // descriptive fields but not which record it is.
                        JtetbjModel(model);
                        string strResult = JtetbjDataCheck(model);
                        if (string.IsNullOrEmpty(strResult))
                        {
                            // Nothing is appended to json on update, so the data part of the reply
                            // stays empty.
                            BusinessLayer.bSjjtetbj.Update(model);
                            strCode = JGeneral.StatusCode._200;
                            strMsg = "修改成功";
                        }
                        else
                        {
                            strMsg = strResult;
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
            return JString.CallBackCode(this.strCode, this.strMsg, "data", this.json.ToString().TrimEnd(new char[] { ',' }));
        }
        /// <summary>
        /// 删除历史卫生保健档案班级基本信息
        /// 生成日期:2023-07-14 8:29:55
        /// </summary>
        /// <returns></returns>
        public string DeleteJtetbj()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_bj", "delete", ref strCode, ref strMsg))
                {
                    string bjid = request["bjid"];
                    string nf = request["nf"];
                    string jj = request["jj"];
                    // The record is read first only to tell a missing record apart from a deleted
                    // one.
                    sj_jtet_bj model = BusinessLayer.bSjjtetbj.GetModel(currentOperator.yhid, bjid,nf,jj);
                    if (model != null)
                    {
                            // The delete uses the same yhid, bjid, nf and jj as the lookup above.
                            BusinessLayer.bSjjtetbj.Delete(currentOperator.yhid, bjid,nf,jj);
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
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            return JString.CallBackCode(this.strCode, this.strMsg, "data", this.json.ToString().TrimEnd(new char[] { ',' }));
        }
        /// <summary>
        /// Overlays the editable class fields using the same rule as the kindergarten mapper:
        /// absent text keeps the old value, and an absent or empty kbsj keeps the old start date.
        /// </summary>
        private void JtetbjModel(sj_jtet_bj model)
        {
            model.xq = request["xq"] == null ? model.xq : Convert.ToString(request["xq"]);//学期（1、上学期2、下学期）
            model.lb = request["lb"] == null ? model.lb : Convert.ToString(request["lb"]);//班级类别（幼儿园、小学）
            model.bm = request["bm"] == null ? model.bm : Convert.ToString(request["bm"]);//班级码
            model.mc = request["mc"] == null ? model.mc : Convert.ToString(request["mc"]);//班级名称
            model.bh = request["bh"] == null ? model.bh : Convert.ToString(request["bh"]);//考试场号
            model.kbsj = string.IsNullOrEmpty(request["kbsj"]) == true ? model.kbsj : JString.GMTToLocal(request["kbsj"]);//开班时间
        }

        /// <summary>
        /// 获取历史卫生保健档案班级基本信息列表
        /// 生成日期:2023-07-14 8:29:55
        /// </summary>
        /// <returns></returns>
        public string GetJtetbjList()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_bj", "browse", ref strCode, ref strMsg))
                {
                    //查询参数
                    string yeyid = request["yeyid"];
                    // Builds the extra condition passed to GetModelFilter; the leading " and "
                    // lets it be appended to an existing condition. Doubling each single quote
                    // keeps the value inside one string literal, so an id of a'b becomes
                    // yeyid='a''b'. A missing yeyid becomes an empty string and compares against
                    // ''.
                    string strWhere = " and yeyid='" + (yeyid ?? string.Empty).Replace("'", "''") + "'";
                    List<sj_jtet_bj> list = BusinessLayer.bSjjtetbj.GetModelFilter(currentOperator.yhid, strWhere);
                    // An empty list leaves json empty, but the action still reports success with
                    // code 200.
                    if (list.Count > 0)
                    {
                        json.Append(JsonConvert.SerializeObject(list));
                    }
                    strCode = JGeneral.StatusCode._200;
                    strMsg = "获取成功";
                }
            }
            catch (System.Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            return JString.CallBackCode(this.strCode, this.strMsg, "data", this.json.ToString().TrimEnd(new char[] { ',' }));
        }

        /// <summary>
        /// 历史卫生保健档案班级基本信息数据格式检验
        /// 生成日期:2023-07-14 8:29:55
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string JtetbjDataCheck(sj_jtet_bj model)
        {
            // Validates class records with the same accumulation rule as JtetyeyDataCheck.
            // Messages appear in the order the fields are checked.
            StringBuilder strErr = new StringBuilder();
            if (string.IsNullOrEmpty(model.bjid))
            {
                strErr.Append("bjid不能为空!");
            }
            if (string.IsNullOrEmpty(model.dwid))
            {
                strErr.Append("单位id不能为空!");
            }
            if (string.IsNullOrEmpty(model.jj))
            {
                strErr.Append("季节不能为空!");
            }
            // kbsj counts as missing while it equals DefaultValue.DefaultValueForNullDate; the
            // check is against that value, not null.
            if (model.kbsj == DefaultValue.DefaultValueForNullDate)
            {
                strErr.Append("开班时间不能为空!");
            }
            if (string.IsNullOrEmpty(model.lb))
            {
                strErr.Append("班级类别不能为空!");
            }
            if (string.IsNullOrEmpty(model.mc))
            {
                strErr.Append("班级名称不能为空!");
            }
            if (string.IsNullOrEmpty(model.nf))
            {
                strErr.Append("年份不能为空!");
            }
            if (string.IsNullOrEmpty(model.xq))
            {
                strErr.Append("学期不能为空!");
            }
            if (string.IsNullOrEmpty(model.yeyid))
            {
                strErr.Append("yeyid不能为空!");
            }
            if (string.IsNullOrEmpty(model.yhid))
            {
                strErr.Append("yhid不能为空!");
            }
            if (model.zt == DefaultValue.DefaultValueForByte)
            {
                strErr.Append("删除状态不能为空!");
            }
            return strErr.ToString();
        }
        #endregion 历史卫生保健档案班级基本信息

        #region 历史卫生保健档案学籍基本资料（对应数据库sj_jtet_xj表）
        /// <summary>
        /// 新增历史卫生保健档案学籍基本资料
        /// 生成日期:2023-07-18 10:49:34
        /// </summary>
        /// <returns></returns>
        public string AddStudent()
        {
            try
            {
                // Adding an enrolment needs the add permission on sj_jtet_xj.
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_xj", "add", ref strCode, ref strMsg))
                {
                    StudentModel model = new StudentModel();
                    
                    model.yhid = currentOperator.yhid;
                    // The new enrolment gets a generated xjid, while etid and bjid link it to a
                    // child and a class named in the request.
                    model.xjid = JImportData.GetTableid(currentOperator.dwid);
                    model.etid = Convert.ToString(request["etid"]);
                    model.bjid = Convert.ToString(request["bjid"]);
                    // Convert.ToDateTime turns a missing csrq into DateTime.MinValue and throws
                    // FormatException on unparseable text, which the catch below turns into the
                    // reply message.
                    DateTime csrq= Convert.ToDateTime(request["csrq"]);
                    int iNl = 0;
                    string strXb = string.Empty;
                    string strGznx = string.Empty;
                    // GetYzNlYl fills three ref outputs from the birth date and today's date. Only
                    // the age in iNl is used, and it is stored as a byte.
                    JString.GetYzNlYl("", DateTime.Now, csrq, ref strXb, ref iNl, ref strGznx);
                    model.nl = (byte)iNl;
                    model.nf = DateTime.Now.Year.ToString();
                    // Season and term both follow the current month. January to May gives 春季 and
                    // 上学期, June to December gives 秋季 and 下学期; for example, a record added in May
                    // is 春季, while one added on 1 June is 秋季.
                    model.jj =DateTime.Now.Month < 6 ? "春季" : "秋季";
                    model.xq = DateTime.Now.Month < 6 ? "上学期" : "下学期";
                    // JtetxjModel runs after the derived fields but only sets personal, admission
                    // and guardian fields, so nl, nf, jj and xq keep the values computed here.
                    JtetxjModel(model);
                    // dwid, zt and cjrq are set after the overlay, so the request cannot supply
                    // them.
                    model.dwid = currentOperator.dwid;
                    model.zt = 0;
                    model.cjrq = DateTime.Now;
                    // Only an empty validation result leads to the insert, and only then is the
                    // saved model returned as data.
                    string strResult = JtetxjDataCheck(model);
                    if (string.IsNullOrEmpty(strResult))
                    {
                        BusinessLayer.bSjjtetxj.Add(model);
                        json.Append(JsonConvert.SerializeObject(model));
                        strCode = JGeneral.StatusCode._200;
                        strMsg = "新增成功";
                    }
                    else
                    {
                        strMsg = strResult;
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            return JString.CallBackCode(this.strCode, this.strMsg, "data", this.json.ToString().TrimEnd(new char[] { ',' }));
        }
        /// <summary>
        /// 修改历史卫生保健档案学籍基本资料
        /// 生成日期:2023-07-18 10:49:34
        /// </summary>
        /// <returns></returns>
        public string UpdateJtetxj()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_xj", "edit", ref strCode, ref strMsg))
                {
                    string xjid = request["xjid"];
                    // Enrolment records are looked up by yhid and xjid alone, and a null result is
                    // reported as missing.
                    StudentModel model = BusinessLayer.bSjjtetxj.GetModel(currentOperator.yhid, xjid);
                    if (model != null)
                    {
                        // The overlay changes only the fields JtetxjModel maps, so class, child,
                        // age, year and term stay as stored.
                        JtetxjModel(model);
                        string strResult = JtetxjDataCheck(model);
                        if (string.IsNullOrEmpty(strResult))
                        {
                            BusinessLayer.bSjjtetxj.Update(model);
                            strCode = JGeneral.StatusCode._200;
                            strMsg = "修改成功";
                        }
                        else
                        {
                            strMsg = strResult;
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
            return JString.CallBackCode(this.strCode, this.strMsg, "data", this.json.ToString().TrimEnd(new char[] { ',' }));
        }
        /// <summary>
        /// 转班历史卫生保健档案学籍基本资料
        /// 生成日期:2023-07-18 10:49:34
        /// </summary>
        /// <returns></returns>
        public string ChangeJtetxj()
        {
            try
            {
                // A transfer is checked against the edit permission of sj_jtet_xj; there is no
                // separate transfer permission here.
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_xj", "edit", ref strCode, ref strMsg))
                {
                    string xjid = request["xjid"];
                    StudentModel model = BusinessLayer.bSjjtetxj.GetModel(currentOperator.yhid, xjid);
                    if (model != null)
                    {
                        // A transfer only marks the record with a reason, a time and the operator's
                        // name. The record is written back without going through JtetxjDataCheck.
                        model.zc = true;
                        // zcyy is read with Convert.ToString, so a missing reason is stored as
                        // null.
                        model.zcyy = Convert.ToString(request["zcyy"]); 
                        model.zcsj = DateTime.Now; 
                        model.zcczyxm =currentOperator.xm;
                        // Fields the transfer does not set keep their stored values, because the
                        // loaded model is written back as is.
                        BusinessLayer.bSjjtetxj.Update(model);
                        strCode = JGeneral.StatusCode._200;
                        strMsg = "转班成功";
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
            return JString.CallBackCode(this.strCode, this.strMsg, "data", this.json.ToString().TrimEnd(new char[] { ',' }));
        }
        /// <summary>
        /// 删除历史卫生保健档案学籍基本资料
        /// 生成日期:2023-07-18 10:49:34
        /// </summary>
        /// <returns></returns>
        public string DeleteJtetxj()
        {
            try
            {
                if (BusinessLayer.bLoginCzy.AppCheckOperator(currentOperator, "sj_jtet_xj", "delete", ref strCode, ref strMsg))
                {
                    string xjid = request["xjid"];
                    // The read first separates a missing record from a successful delete; the
                    // delete then uses the same yhid and xjid.
                    StudentModel model = BusinessLayer.bSjjtetxj.GetModel(currentOperator.yhid, xjid);
                    if (model != null)
                    {
                        BusinessLayer.bSjjtetxj.Delete(currentOperator.yhid, xjid);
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
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            return JString.CallBackCode(this.strCode, this.strMsg, "data", this.json.ToString().TrimEnd(new char[] { ',' }));
        }
        /// <summary>
        /// Overlays name, sex, admission, class entry and guardian fields. Text fields keep their
        /// value when the parameter is absent and are cleared by an empty one, while rysj and rbsj
        /// keep theirs when absent or empty.
        /// </summary>
        private void JtetxjModel(StudentModel model)
        {
            model.xm = request["xm"] == null ? model.xm : Convert.ToString(request["xm"]);//姓名
            model.xb = request["xb"] == null ? model.xb : Convert.ToString(request["xb"]);//性别
            model.rysj = string.IsNullOrEmpty(request["rysj"]) == true ? model.rysj : JString.GMTToLocal(request["rysj"]);//入园时间
            model.rylx = request["rylx"] == null ? model.rylx : Convert.ToString(request["rylx"]);//入园类型
            model.rbsj = string.IsNullOrEmpty(request["rbsj"]) == true ? model.rbsj : JString.GMTToLocal(request["rbsj"]);//入班时间（区分转班）
            model.rblx = request["rblx"] == null ? model.rblx : Convert.ToString(request["rblx"]);//入班类型（区分转班）
            model.bjxh = request["bjxh"] == null ? model.bjxh : Convert.ToString(request["bjxh"]);//班级学号
            model.jhr = request["jhr"] == null ? model.jhr : Convert.ToString(request["jhr"]);//监护人
            model.jhr_gx = request["jhr_gx"] == null ? model.jhr_gx : Convert.ToString(request["jhr_gx"]);//监护人-关系
            model.jhr_lxdh = request["jhr_lxdh"] == null ? model.jhr_lxdh : Convert.ToString(request["jhr_lxdh"]);//监护人-联系电话
        }
        #endregion 历史卫生保健档案学籍基本资料
    }
}
