/*
 * Answers HTTP requests with JSON by running the method of this class that the request's "action"
 * value names, looked up by reflection. ProcessRequest accepts only public instance methods
 * declared on this class that take no arguments and return a string. It runs the match on a fresh
 * instance built from the current request and writes the returned string as the body; any other
 * name gets a 400 reply. YyxqModel copies request values into an AgeRange in place. Present keys
 * overwrite fields, and absent or empty keys mostly leave them as they were.
 */
using db;
using JGeneral;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Web;

namespace App.Etbj
{
    public partial class CheckupRecordHandler : IHttpHandler
    {
        /// <summary>
        /// The constructor ASP.NET makes the handler with. Each request is served by an instance
        /// of its own, made in ProcessRequest.
        /// </summary>
        public CheckupRecordHandler()
        {
        }

        /// <summary>
        /// Returning false tells ASP.NET not to pool this handler, so each request gets a new
        /// handler object. ProcessRequest still builds one more instance to run the action, so
        /// state set on an action's instance never reaches another request.
        /// </summary>
        public bool IsReusable => false;

        /// <summary>
        /// Calls the action that request["action"] names, a public parameterless method of this
        /// class that returns the reply, and writes that reply. Any other name gets a 400 reply.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // Set before the branch so the 400 reply and the action's reply are both labelled as
            // JSON.
            context.Response.ContentType = "application/json";
            // The HttpRequest indexer searches the query string, then form fields, cookies and
            // server variables, so "action" may come from any of them. The coalesce matters
            // because Type.GetMethod throws ArgumentNullException on a null name. An empty name
            // matches no method, so a request without "action" takes the 400 branch instead of
            // failing.
            string name = context.Request["action"] ?? string.Empty;
            // Type.EmptyTypes picks only the overload with no parameters, so ProcessRequest and
            // any method with arguments never match. DeclaredOnly keeps out inherited members such
            // as Object.ToString and GetHashCode, which otherwise would be public, parameterless
            // and, for ToString, string-returning. YyxqModel is private and so is out of reach.
            // The lookup is case-sensitive because BindingFlags.IgnoreCase is absent, so "Save"
            // and "save" are different actions.
            MethodInfo action = typeof(CheckupRecordHandler).GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            // The return-type check rejects parameterless members that do not produce a reply. For
            // example, the getter get_IsReusable is public, parameterless and declared here, but
            // returns bool, so action=get_IsReusable still gets a 400.
            if (action == null || action.ReturnType != typeof(string))
            {
                // The status is set before anything is written, so it goes out with this body.
                // Without it the client would see 200 with an error payload.
                context.Response.StatusCode = 400;
                // The reply echoes the requested name after the message text, so the caller can
                // see which action was refused. The body is whatever JString.CallBackCode returns
                // for StatusCode._400, that text, the "data" key and an empty string.
                context.Response.Write(JString.CallBackCode(StatusCode._400, "未知的操作:" + name, "data", string.Empty));
                // Returning here is what stops a null or non-string MethodInfo from reaching
                // Invoke.
                return;
            }
            // The action runs on a new instance made from context.Request with null as the second
            // argument, not on this handler, so its request-dependent fields come from that
            // constructor. Invoke wraps any exception the action throws in a
            // TargetInvocationException, so error handling that looks for a specific exception
            // type must unwrap InnerException. The cast matches the return-type check, so it
            // cannot fail for a non-null result.
            context.Response.Write((string)action.Invoke(new CheckupRecordHandler(context.Request, null), null));
        }

        /// <summary>
        /// Overwrites the fields of the given AgeRange in place from request values and returns
        /// nothing, so the caller's object is the result. A null model throws
        /// NullReferenceException on the first assignment. lb and ry take any present value, even
        /// an empty string. Numeric fields change only for present, non-empty values, and absent
        /// ones keep their current value, which allows partial updates. The four values read just
        /// before sc are the exception: an absent key sets them to 0. Parsing stops at the first
        /// bad value, and fields assigned before that point stay changed.
        /// </summary>
        private void YyxqModel(AgeRange model)
        {
            // Only a missing key keeps model.lb. A key sent with an empty value (lb=) sets lb to
            // "", because the null test alone decides and Convert.ToString returns the string
            // unchanged.
            model.lb = request["lb"] == null ? model.lb : Convert.ToString(request["lb"]);
            model.ry = request["ry"] == null ? model.ry : Convert.ToString(request["ry"]);
            model.nl = (request["nl"] != null && !string.IsNullOrEmpty(request["nl"])) ? Convert.ToDouble(request["nl"]) : model.nl;
            // Each item is read as a trio of independent keys: the bare name, then name_n and
            // name_v. Each key is checked on its own, so a request carrying only nl_n=2 sets nl_n
            // to 2 and leaves nl and nl_v unchanged.
            model.nl_n = (request["nl_n"] != null && !string.IsNullOrEmpty(request["nl_n"])) ? Convert.ToDouble(request["nl_n"]) : model.nl_n;
            model.nl_v = (request["nl_v"] != null && !string.IsNullOrEmpty(request["nl_v"])) ? Convert.ToDouble(request["nl_v"]) : model.nl_v;
            model.sf = (request["sf"] != null && !string.IsNullOrEmpty(request["sf"])) ? Convert.ToDouble(request["sf"]) : model.sf;
            model.sf_n = (request["sf_n"] != null && !string.IsNullOrEmpty(request["sf_n"])) ? Convert.ToDouble(request["sf_n"]) : model.sf_n;
            model.sf_v = (request["sf_v"] != null && !string.IsNullOrEmpty(request["sf_v"])) ? Convert.ToDouble(request["sf_v"]) : model.sf_v;
            model.dbz = (request["dbz"] != null && !string.IsNullOrEmpty(request["dbz"])) ? Convert.ToDouble(request["dbz"]) : model.dbz;
            model.dbz_n = (request["dbz_n"] != null && !string.IsNullOrEmpty(request["dbz_n"])) ? Convert.ToDouble(request["dbz_n"]) : model.dbz_n;
            model.dbz_v = (request["dbz_v"] != null && !string.IsNullOrEmpty(request["dbz_v"])) ? Convert.ToDouble(request["dbz_v"]) : model.dbz_v;
            model.zf = (request["zf"] != null && !string.IsNullOrEmpty(request["zf"])) ? Convert.ToDouble(request["zf"]) : model.zf;
            model.zf_n = (request["zf_n"] != null && !string.IsNullOrEmpty(request["zf_n"])) ? Convert.ToDouble(request["zf_n"]) : model.zf_n;
            model.zf_v = (request["zf_v"] != null && !string.IsNullOrEmpty(request["zf_v"])) ? Convert.ToDouble(request["zf_v"]) : model.zf_v;
            model.ssxw = (request["ssxw"] != null && !string.IsNullOrEmpty(request["ssxw"])) ? Convert.ToDouble(request["ssxw"]) : model.ssxw;
            model.ssxw_n = (request["ssxw_n"] != null && !string.IsNullOrEmpty(request["ssxw_n"])) ? Convert.ToDouble(request["ssxw_n"]) : model.ssxw_n;
            model.ssxw_v = (request["ssxw_v"] != null && !string.IsNullOrEmpty(request["ssxw_v"])) ? Convert.ToDouble(request["ssxw_v"]) : model.ssxw_v;
            model.tshhw = (request["tshhw"] != null && !string.IsNullOrEmpty(request["tshhw"])) ? Convert.ToDouble(request["tshhw"]) : model.tshhw;
            model.tshhw_n = (request["tshhw_n"] != null && !string.IsNullOrEmpty(request["tshhw_n"])) ? Convert.ToDouble(request["tshhw_n"]) : model.tshhw_n;
            model.tshhw_v = (request["tshhw_v"] != null && !string.IsNullOrEmpty(request["tshhw_v"])) ? Convert.ToDouble(request["tshhw_v"]) : model.tshhw_v;
            model.hf = (request["hf"] != null && !string.IsNullOrEmpty(request["hf"])) ? Convert.ToDouble(request["hf"]) : model.hf;
            model.hf_n = (request["hf_n"] != null && !string.IsNullOrEmpty(request["hf_n"])) ? Convert.ToDouble(request["hf_n"]) : model.hf_n;
            model.hf_v = (request["hf_v"] != null && !string.IsNullOrEmpty(request["hf_v"])) ? Convert.ToDouble(request["hf_v"]) : model.hf_v;
            model.hlbs = (request["hlbs"] != null && !string.IsNullOrEmpty(request["hlbs"])) ? Convert.ToDouble(request["hlbs"]) : model.hlbs;
            model.hlbs_n = (request["hlbs_n"] != null && !string.IsNullOrEmpty(request["hlbs_n"])) ? Convert.ToDouble(request["hlbs_n"]) : model.hlbs_n;
            model.hlbs_v = (request["hlbs_v"] != null && !string.IsNullOrEmpty(request["hlbs_v"])) ? Convert.ToDouble(request["hlbs_v"]) : model.hlbs_v;
            // The same trio pattern repeats item by item. Order within the method only matters for
            // which fields are already written when a later parse throws.
            model.va = (request["va"] != null && !string.IsNullOrEmpty(request["va"])) ? Convert.ToDouble(request["va"]) : model.va;
            model.va_n = (request["va_n"] != null && !string.IsNullOrEmpty(request["va_n"])) ? Convert.ToDouble(request["va_n"]) : model.va_n;
            model.va_v = (request["va_v"] != null && !string.IsNullOrEmpty(request["va_v"])) ? Convert.ToDouble(request["va_v"]) : model.va_v;
            model.vb1 = (request["vb1"] != null && !string.IsNullOrEmpty(request["vb1"])) ? Convert.ToDouble(request["vb1"]) : model.vb1;
            model.vb1_n = (request["vb1_n"] != null && !string.IsNullOrEmpty(request["vb1_n"])) ? Convert.ToDouble(request["vb1_n"]) : model.vb1_n;
            model.vb1_v = (request["vb1_v"] != null && !string.IsNullOrEmpty(request["vb1_v"])) ? Convert.ToDouble(request["vb1_v"]) : model.vb1_v;
            model.vb2 = (request["vb2"] != null && !string.IsNullOrEmpty(request["vb2"])) ? Convert.ToDouble(request["vb2"]) : model.vb2;
            model.vb2_n = (request["vb2_n"] != null && !string.IsNullOrEmpty(request["vb2_n"])) ? Convert.ToDouble(request["vb2_n"]) : model.vb2_n;
            model.vb2_v = (request["vb2_v"] != null && !string.IsNullOrEmpty(request["vb2_v"])) ? Convert.ToDouble(request["vb2_v"]) : model.vb2_v;
            model.nks = (request["nks"] != null && !string.IsNullOrEmpty(request["nks"])) ? Convert.ToDouble(request["nks"]) : model.nks;
            model.nks_n = (request["nks_n"] != null && !string.IsNullOrEmpty(request["nks_n"])) ? Convert.ToDouble(request["nks_n"]) : model.nks_n;
            model.nks_v = (request["nks_v"] != null && !string.IsNullOrEmpty(request["nks_v"])) ? Convert.ToDouble(request["nks_v"]) : model.nks_v;
            model.vb6 = (request["vb6"] != null && !string.IsNullOrEmpty(request["vb6"])) ? Convert.ToDouble(request["vb6"]) : model.vb6;
            model.vb6_n = (request["vb6_n"] != null && !string.IsNullOrEmpty(request["vb6_n"])) ? Convert.ToDouble(request["vb6_n"]) : model.vb6_n;
            model.vb6_v = (request["vb6_v"] != null && !string.IsNullOrEmpty(request["vb6_v"])) ? Convert.ToDouble(request["vb6_v"]) : model.vb6_v;
            model.vb12 = (request["vb12"] != null && !string.IsNullOrEmpty(request["vb12"])) ? Convert.ToDouble(request["vb12"]) : model.vb12;
            model.vb12_n = (request["vb12_n"] != null && !string.IsNullOrEmpty(request["vb12_n"])) ? Convert.ToDouble(request["vb12_n"]) : model.vb12_n;
            model.vb12_v = (request["vb12_v"] != null && !string.IsNullOrEmpty(request["vb12_v"])) ? Convert.ToDouble(request["vb12_v"]) : model.vb12_v;
            model.ys = (request["ys"] != null && !string.IsNullOrEmpty(request["ys"])) ? Convert.ToDouble(request["ys"]) : model.ys;
            model.ys_n = (request["ys_n"] != null && !string.IsNullOrEmpty(request["ys_n"])) ? Convert.ToDouble(request["ys_n"]) : model.ys_n;
            model.ys_v = (request["ys_v"] != null && !string.IsNullOrEmpty(request["ys_v"])) ? Convert.ToDouble(request["ys_v"]) : model.ys_v;
            model.vc = (request["vc"] != null && !string.IsNullOrEmpty(request["vc"])) ? Convert.ToDouble(request["vc"]) : model.vc;
            model.vc_n = (request["vc_n"] != null && !string.IsNullOrEmpty(request["vc_n"])) ? Convert.ToDouble(request["vc_n"]) : model.vc_n;
            model.vc_v = (request["vc_v"] != null && !string.IsNullOrEmpty(request["vc_v"])) ? Convert.ToDouble(request["vc_v"]) : model.vc_v;
            model.vd = (request["vd"] != null && !string.IsNullOrEmpty(request["vd"])) ? Convert.ToDouble(request["vd"]) : model.vd;
            model.vd_n = (request["vd_n"] != null && !string.IsNullOrEmpty(request["vd_n"])) ? Convert.ToDouble(request["vd_n"]) : model.vd_n;
            model.vd_v = (request["vd_v"] != null && !string.IsNullOrEmpty(request["vd_v"])) ? Convert.ToDouble(request["vd_v"]) : model.vd_v;
            model.ve = (request["ve"] != null && !string.IsNullOrEmpty(request["ve"])) ? Convert.ToDouble(request["ve"]) : model.ve;
            model.ve_n = (request["ve_n"] != null && !string.IsNullOrEmpty(request["ve_n"])) ? Convert.ToDouble(request["ve_n"]) : model.ve_n;
            model.ve_v = (request["ve_v"] != null && !string.IsNullOrEmpty(request["ve_v"])) ? Convert.ToDouble(request["ve_v"]) : model.ve_v;
            model.jia = (request["jia"] != null && !string.IsNullOrEmpty(request["jia"])) ? Convert.ToDouble(request["jia"]) : model.jia;
            model.jia_n = (request["jia_n"] != null && !string.IsNullOrEmpty(request["jia_n"])) ? Convert.ToDouble(request["jia_n"]) : model.jia_n;
            model.jia_v = (request["jia_v"] != null && !string.IsNullOrEmpty(request["jia_v"])) ? Convert.ToDouble(request["jia_v"]) : model.jia_v;
            model.na = (request["na"] != null && !string.IsNullOrEmpty(request["na"])) ? Convert.ToDouble(request["na"]) : model.na;
            model.na_n = (request["na_n"] != null && !string.IsNullOrEmpty(request["na_n"])) ? Convert.ToDouble(request["na_n"]) : model.na_n;
            model.na_v = (request["na_v"] != null && !string.IsNullOrEmpty(request["na_v"])) ? Convert.ToDouble(request["na_v"]) : model.na_v;
            model.gai = (request["gai"] != null && !string.IsNullOrEmpty(request["gai"])) ? Convert.ToDouble(request["gai"]) : model.gai;
            model.gai_n = (request["gai_n"] != null && !string.IsNullOrEmpty(request["gai_n"])) ? Convert.ToDouble(request["gai_n"]) : model.gai_n;
            model.gai_v = (request["gai_v"] != null && !string.IsNullOrEmpty(request["gai_v"])) ? Convert.ToDouble(request["gai_v"]) : model.gai_v;
            model.mei = (request["mei"] != null && !string.IsNullOrEmpty(request["mei"])) ? Convert.ToDouble(request["mei"]) : model.mei;
            model.mei_n = (request["mei_n"] != null && !string.IsNullOrEmpty(request["mei_n"])) ? Convert.ToDouble(request["mei_n"]) : model.mei_n;
            model.mei_v = (request["mei_v"] != null && !string.IsNullOrEmpty(request["mei_v"])) ? Convert.ToDouble(request["mei_v"]) : model.mei_v;
            model.tie = (request["tie"] != null && !string.IsNullOrEmpty(request["tie"])) ? Convert.ToDouble(request["tie"]) : model.tie;
            model.tie_n = (request["tie_n"] != null && !string.IsNullOrEmpty(request["tie_n"])) ? Convert.ToDouble(request["tie_n"]) : model.tie_n;
            model.tie_v = (request["tie_v"] != null && !string.IsNullOrEmpty(request["tie_v"])) ? Convert.ToDouble(request["tie_v"]) : model.tie_v;
            model.meng = (request["meng"] != null && !string.IsNullOrEmpty(request["meng"])) ? Convert.ToDouble(request["meng"]) : model.meng;
            model.meng_n = (request["meng_n"] != null && !string.IsNullOrEmpty(request["meng_n"])) ? Convert.ToDouble(request["meng_n"]) : model.meng_n;
            model.meng_v = (request["meng_v"] != null && !string.IsNullOrEmpty(request["meng_v"])) ? Convert.ToDouble(request["meng_v"]) : model.meng_v;
            model.xin = (request["xin"] != null && !string.IsNullOrEmpty(request["xin"])) ? Convert.ToDouble(request["xin"]) : model.xin;
            model.xin_n = (request["xin_n"] != null && !string.IsNullOrEmpty(request["xin_n"])) ? Convert.ToDouble(request["xin_n"]) : model.xin_n;
            model.xin_v = (request["xin_v"] != null && !string.IsNullOrEmpty(request["xin_v"])) ? Convert.ToDouble(request["xin_v"]) : model.xin_v;
            model.tong = (request["tong"] != null && !string.IsNullOrEmpty(request["tong"])) ? Convert.ToDouble(request["tong"]) : model.tong;
            model.tong_n = (request["tong_n"] != null && !string.IsNullOrEmpty(request["tong_n"])) ? Convert.ToDouble(request["tong_n"]) : model.tong_n;
            model.tong_v = (request["tong_v"] != null && !string.IsNullOrEmpty(request["tong_v"])) ? Convert.ToDouble(request["tong_v"]) : model.tong_v;
            model.lin = (request["lin"] != null && !string.IsNullOrEmpty(request["lin"])) ? Convert.ToDouble(request["lin"]) : model.lin;
            model.lin_n = (request["lin_n"] != null && !string.IsNullOrEmpty(request["lin_n"])) ? Convert.ToDouble(request["lin_n"]) : model.lin_n;
            model.lin_v = (request["lin_v"] != null && !string.IsNullOrEmpty(request["lin_v"])) ? Convert.ToDouble(request["lin_v"]) : model.lin_v;
            model.xi = (request["xi"] != null && !string.IsNullOrEmpty(request["xi"])) ? Convert.ToDouble(request["xi"]) : model.xi;
            model.xi_n = (request["xi_n"] != null && !string.IsNullOrEmpty(request["xi_n"])) ? Convert.ToDouble(request["xi_n"]) : model.xi_n;
            model.xi_v = (request["xi_v"] != null && !string.IsNullOrEmpty(request["xi_v"])) ? Convert.ToDouble(request["xi_v"]) : model.xi_v;
            model.zfs = (request["zfs"] != null && !string.IsNullOrEmpty(request["zfs"])) ? Convert.ToDouble(request["zfs"]) : model.zfs;
            model.zfs_n = (request["zfs_n"] != null && !string.IsNullOrEmpty(request["zfs_n"])) ? Convert.ToDouble(request["zfs_n"]) : model.zfs_n;
            model.zfs_v = (request["zfs_v"] != null && !string.IsNullOrEmpty(request["zfs_v"])) ? Convert.ToDouble(request["zfs_v"]) : model.zfs_v;
            model.dgc = (request["dgc"] != null && !string.IsNullOrEmpty(request["dgc"])) ? Convert.ToDouble(request["dgc"]) : model.dgc;
            model.dgc_n = (request["dgc_n"] != null && !string.IsNullOrEmpty(request["dgc_n"])) ? Convert.ToDouble(request["dgc_n"]) : model.dgc_n;
            model.dgc_v = (request["dgc_v"] != null && !string.IsNullOrEmpty(request["dgc_v"])) ? Convert.ToDouble(request["dgc_v"]) : model.dgc_v;
            // Key names are used exactly as written, underscores included. "ajs_zl", "ajs_zl_n"
            // and "ajs_zl_v" are three separate request keys mapped to three separate fields, with
            // no prefix stripping or grouping.
            model.ajs_zl = (request["ajs_zl"] != null && !string.IsNullOrEmpty(request["ajs_zl"])) ? Convert.ToDouble(request["ajs_zl"]) : model.ajs_zl;
            model.ajs_zl_n = (request["ajs_zl_n"] != null && !string.IsNullOrEmpty(request["ajs_zl_n"])) ? Convert.ToDouble(request["ajs_zl_n"]) : model.ajs_zl_n;
            model.ajs_zl_v = (request["ajs_zl_v"] != null && !string.IsNullOrEmpty(request["ajs_zl_v"])) ? Convert.ToDouble(request["ajs_zl_v"]) : model.ajs_zl_v;
            model.ajs_yl = (request["ajs_yl"] != null && !string.IsNullOrEmpty(request["ajs_yl"])) ? Convert.ToDouble(request["ajs_yl"]) : model.ajs_yl;
            model.ajs_yl_n = (request["ajs_yl_n"] != null && !string.IsNullOrEmpty(request["ajs_yl_n"])) ? Convert.ToDouble(request["ajs_yl_n"]) : model.ajs_yl_n;
            model.ajs_yl_v = (request["ajs_yl_v"] != null && !string.IsNullOrEmpty(request["ajs_yl_v"])) ? Convert.ToDouble(request["ajs_yl_v"]) : model.ajs_yl_v;
            model.ajs_liang = (request["ajs_liang"] != null && !string.IsNullOrEmpty(request["ajs_liang"])) ? Convert.ToDouble(request["ajs_liang"]) : model.ajs_liang;
            model.ajs_liang_n = (request["ajs_liang_n"] != null && !string.IsNullOrEmpty(request["ajs_liang_n"])) ? Convert.ToDouble(request["ajs_liang_n"]) : model.ajs_liang_n;
            model.ajs_liang_v = (request["ajs_liang_v"] != null && !string.IsNullOrEmpty(request["ajs_liang_v"])) ? Convert.ToDouble(request["ajs_liang_v"]) : model.ajs_liang_v;
            model.ajs_lai = (request["ajs_lai"] != null && !string.IsNullOrEmpty(request["ajs_lai"])) ? Convert.ToDouble(request["ajs_lai"]) : model.ajs_lai;
            model.ajs_lai_n = (request["ajs_lai_n"] != null && !string.IsNullOrEmpty(request["ajs_lai_n"])) ? Convert.ToDouble(request["ajs_lai_n"]) : model.ajs_lai_n;
            model.ajs_lai_v = (request["ajs_lai_v"] != null && !string.IsNullOrEmpty(request["ajs_lai_v"])) ? Convert.ToDouble(request["ajs_lai_v"]) : model.ajs_lai_v;
            model.ajs_dan = (request["ajs_dan"] != null && !string.IsNullOrEmpty(request["ajs_dan"])) ? Convert.ToDouble(request["ajs_dan"]) : model.ajs_dan;
            model.ajs_dan_n = (request["ajs_dan_n"] != null && !string.IsNullOrEmpty(request["ajs_dan_n"])) ? Convert.ToDouble(request["ajs_dan_n"]) : model.ajs_dan_n;
            model.ajs_dan_v = (request["ajs_dan_v"] != null && !string.IsNullOrEmpty(request["ajs_dan_v"])) ? Convert.ToDouble(request["ajs_dan_v"]) : model.ajs_dan_v;
            model.ajs_guang = (request["ajs_guang"] != null && !string.IsNullOrEmpty(request["ajs_guang"])) ? Convert.ToDouble(request["ajs_guang"]) : model.ajs_guang;
            model.ajs_guang_n = (request["ajs_guang_n"] != null && !string.IsNullOrEmpty(request["ajs_guang_n"])) ? Convert.ToDouble(request["ajs_guang_n"]) : model.ajs_guang_n;
            model.ajs_guang_v = (request["ajs_guang_v"] != null && !string.IsNullOrEmpty(request["ajs_guang_v"])) ? Convert.ToDouble(request["ajs_guang_v"]) : model.ajs_guang_v;
            model.ajs_bb = (request["ajs_bb"] != null && !string.IsNullOrEmpty(request["ajs_bb"])) ? Convert.ToDouble(request["ajs_bb"]) : model.ajs_bb;
            model.ajs_bb_n = (request["ajs_bb_n"] != null && !string.IsNullOrEmpty(request["ajs_bb_n"])) ? Convert.ToDouble(request["ajs_bb_n"]) : model.ajs_bb_n;
            model.ajs_bb_v = (request["ajs_bb_v"] != null && !string.IsNullOrEmpty(request["ajs_bb_v"])) ? Convert.ToDouble(request["ajs_bb_v"]) : model.ajs_bb_v;
            model.ajs_luo = (request["ajs_luo"] != null && !string.IsNullOrEmpty(request["ajs_luo"])) ? Convert.ToDouble(request["ajs_luo"]) : model.ajs_luo;
            model.ajs_luo_n = (request["ajs_luo_n"] != null && !string.IsNullOrEmpty(request["ajs_luo_n"])) ? Convert.ToDouble(request["ajs_luo_n"]) : model.ajs_luo_n;
            model.ajs_luo_v = (request["ajs_luo_v"] != null && !string.IsNullOrEmpty(request["ajs_luo_v"])) ? Convert.ToDouble(request["ajs_luo_v"]) : model.ajs_luo_v;
            model.ajs_su = (request["ajs_su"] != null && !string.IsNullOrEmpty(request["ajs_su"])) ? Convert.ToDouble(request["ajs_su"]) : model.ajs_su;
            model.ajs_su_n = (request["ajs_su_n"] != null && !string.IsNullOrEmpty(request["ajs_su_n"])) ? Convert.ToDouble(request["ajs_su_n"]) : model.ajs_su_n;
            model.ajs_su_v = (request["ajs_su_v"] != null && !string.IsNullOrEmpty(request["ajs_su_v"])) ? Convert.ToDouble(request["ajs_su_v"]) : model.ajs_su_v;
            model.ajs_se = (request["ajs_se"] != null && !string.IsNullOrEmpty(request["ajs_se"])) ? Convert.ToDouble(request["ajs_se"]) : model.ajs_se;
            model.ajs_se_n = (request["ajs_se_n"] != null && !string.IsNullOrEmpty(request["ajs_se_n"])) ? Convert.ToDouble(request["ajs_se_n"]) : model.ajs_se_n;
            model.ajs_se_v = (request["ajs_se_v"] != null && !string.IsNullOrEmpty(request["ajs_se_v"])) ? Convert.ToDouble(request["ajs_se_v"]) : model.ajs_se_v;
            model.ajs_jie = (request["ajs_jie"] != null && !string.IsNullOrEmpty(request["ajs_jie"])) ? Convert.ToDouble(request["ajs_jie"]) : model.ajs_jie;
            model.ajs_jie_n = (request["ajs_jie_n"] != null && !string.IsNullOrEmpty(request["ajs_jie_n"])) ? Convert.ToDouble(request["ajs_jie_n"]) : model.ajs_jie_n;
            model.ajs_jie_v = (request["ajs_jie_v"] != null && !string.IsNullOrEmpty(request["ajs_jie_v"])) ? Convert.ToDouble(request["ajs_jie_v"]) : model.ajs_jie_v;
            model.ajs_jing = (request["ajs_jing"] != null && !string.IsNullOrEmpty(request["ajs_jing"])) ? Convert.ToDouble(request["ajs_jing"]) : model.ajs_jing;
            model.ajs_jing_n = (request["ajs_jing_n"] != null && !string.IsNullOrEmpty(request["ajs_jing_n"])) ? Convert.ToDouble(request["ajs_jing_n"]) : model.ajs_jing_n;
            model.ajs_jing_v = (request["ajs_jing_v"] != null && !string.IsNullOrEmpty(request["ajs_jing_v"])) ? Convert.ToDouble(request["ajs_jing_v"]) : model.ajs_jing_v;
            model.ajs_zu = (request["ajs_zu"] != null && !string.IsNullOrEmpty(request["ajs_zu"])) ? Convert.ToDouble(request["ajs_zu"]) : model.ajs_zu;
            model.ajs_zu_n = (request["ajs_zu_n"] != null && !string.IsNullOrEmpty(request["ajs_zu_n"])) ? Convert.ToDouble(request["ajs_zu_n"]) : model.ajs_zu_n;
            model.ajs_zu_v = (request["ajs_zu_v"] != null && !string.IsNullOrEmpty(request["ajs_zu_v"])) ? Convert.ToDouble(request["ajs_zu_v"]) : model.ajs_zu_v;
            model.ajs_bin = (request["ajs_bin"] != null && !string.IsNullOrEmpty(request["ajs_bin"])) ? Convert.ToDouble(request["ajs_bin"]) : model.ajs_bin;
            model.ajs_bin_n = (request["ajs_bin_n"] != null && !string.IsNullOrEmpty(request["ajs_bin_n"])) ? Convert.ToDouble(request["ajs_bin_n"]) : model.ajs_bin_n;
            model.ajs_bin_v = (request["ajs_bin_v"] != null && !string.IsNullOrEmpty(request["ajs_bin_v"])) ? Convert.ToDouble(request["ajs_bin_v"]) : model.ajs_bin_v;
            // Same rule as above: absent or empty keeps the field, and a value that is present but
            // not numeric throws.
            model.ajs_td = (request["ajs_td"] != null && !string.IsNullOrEmpty(request["ajs_td"])) ? Convert.ToDouble(request["ajs_td"]) : model.ajs_td;
            model.ajs_td_n = (request["ajs_td_n"] != null && !string.IsNullOrEmpty(request["ajs_td_n"])) ? Convert.ToDouble(request["ajs_td_n"]) : model.ajs_td_n;
            model.ajs_td_v = (request["ajs_td_v"] != null && !string.IsNullOrEmpty(request["ajs_td_v"])) ? Convert.ToDouble(request["ajs_td_v"]) : model.ajs_td_v;
            model.ajs_gu = (request["ajs_gu"] != null && !string.IsNullOrEmpty(request["ajs_gu"])) ? Convert.ToDouble(request["ajs_gu"]) : model.ajs_gu;
            model.ajs_gu_n = (request["ajs_gu_n"] != null && !string.IsNullOrEmpty(request["ajs_gu_n"])) ? Convert.ToDouble(request["ajs_gu_n"]) : model.ajs_gu_n;
            model.ajs_gu_v = (request["ajs_gu_v"] != null && !string.IsNullOrEmpty(request["ajs_gu_v"])) ? Convert.ToDouble(request["ajs_gu_v"]) : model.ajs_gu_v;
            model.ajs_gan = (request["ajs_gan"] != null && !string.IsNullOrEmpty(request["ajs_gan"])) ? Convert.ToDouble(request["ajs_gan"]) : model.ajs_gan;
            model.ajs_gan_n = (request["ajs_gan_n"] != null && !string.IsNullOrEmpty(request["ajs_gan_n"])) ? Convert.ToDouble(request["ajs_gan_n"]) : model.ajs_gan_n;
            model.ajs_gan_v = (request["ajs_gan_v"] != null && !string.IsNullOrEmpty(request["ajs_gan_v"])) ? Convert.ToDouble(request["ajs_gan_v"]) : model.ajs_gan_v;
            model.ajs_pu = (request["ajs_pu"] != null && !string.IsNullOrEmpty(request["ajs_pu"])) ? Convert.ToDouble(request["ajs_pu"]) : model.ajs_pu;
            model.ajs_pu_n = (request["ajs_pu_n"] != null && !string.IsNullOrEmpty(request["ajs_pu_n"])) ? Convert.ToDouble(request["ajs_pu_n"]) : model.ajs_pu_n;
            model.ajs_pu_v = (request["ajs_pu_v"] != null && !string.IsNullOrEmpty(request["ajs_pu_v"])) ? Convert.ToDouble(request["ajs_pu_v"]) : model.ajs_pu_v;
            model.ajs_si = (request["ajs_si"] != null && !string.IsNullOrEmpty(request["ajs_si"])) ? Convert.ToDouble(request["ajs_si"]) : model.ajs_si;
            model.ajs_si_n = (request["ajs_si_n"] != null && !string.IsNullOrEmpty(request["ajs_si_n"])) ? Convert.ToDouble(request["ajs_si_n"]) : model.ajs_si_n;
            model.ajs_si_v = (request["ajs_si_v"] != null && !string.IsNullOrEmpty(request["ajs_si_v"])) ? Convert.ToDouble(request["ajs_si_v"]) : model.ajs_si_v;
            // dw and zw follow the same trio rule as the items before them.
            model.dw = (request["dw"] != null && !string.IsNullOrEmpty(request["dw"])) ? Convert.ToDouble(request["dw"]) : model.dw;
            model.dw_n = (request["dw_n"] != null && !string.IsNullOrEmpty(request["dw_n"])) ? Convert.ToDouble(request["dw_n"]) : model.dw_n;
            model.dw_v = (request["dw_v"] != null && !string.IsNullOrEmpty(request["dw_v"])) ? Convert.ToDouble(request["dw_v"]) : model.dw_v;
            model.zw = (request["zw"] != null && !string.IsNullOrEmpty(request["zw"])) ? Convert.ToDouble(request["zw"]) : model.zw;
            model.zw_n = (request["zw_n"] != null && !string.IsNullOrEmpty(request["zw_n"])) ? Convert.ToDouble(request["zw_n"]) : model.zw_n;
            model.zw_v = (request["zw_v"] != null && !string.IsNullOrEmpty(request["zw_v"])) ? Convert.ToDouble(request["zw_v"]) : model.zw_v;
            // This item is read without its bare key here. Only sc_n and sc_v are parsed as
            // doubles at this point; the bare sc key is handled after the four values below with a
            // different numeric type.
            model.sc_n = (request["sc_n"] != null && !string.IsNullOrEmpty(request["sc_n"])) ? Convert.ToDouble(request["sc_n"]) : model.sc_n;
            model.sc_v = (request["sc_v"] != null && !string.IsNullOrEmpty(request["sc_v"])) ? Convert.ToDouble(request["sc_v"]) : model.sc_v;
            // yssc returns to the full trio of bare, _n and _v keys, each parsed as a double.
            model.yssc = (request["yssc"] != null && !string.IsNullOrEmpty(request["yssc"])) ? Convert.ToDouble(request["yssc"]) : model.yssc;
            model.yssc_n = (request["yssc_n"] != null && !string.IsNullOrEmpty(request["yssc_n"])) ? Convert.ToDouble(request["yssc_n"]) : model.yssc_n;
            model.yssc_v = (request["yssc_v"] != null && !string.IsNullOrEmpty(request["yssc_v"])) ? Convert.ToDouble(request["yssc_v"]) : model.yssc_v;
            //季节修正因子-男
            model.qsn = (request["qsn"] != null && !string.IsNullOrEmpty(request["qsn"])) ? Convert.ToDouble(request["qsn"]) : 0;
            //季节修正因子-女
            model.qsy = (request["qsy"] != null && !string.IsNullOrEmpty(request["qsy"])) ? Convert.ToDouble(request["qsy"]) : 0;
            //昼夜修正因子-男
            model.zzn = (request["zzn"] != null && !string.IsNullOrEmpty(request["zzn"])) ? Convert.ToDouble(request["zzn"]) : 0;
            //昼夜修正因子-女
            model.zzy = (request["zzy"] != null && !string.IsNullOrEmpty(request["zzy"])) ? Convert.ToDouble(request["zzy"]) : 0;


            model.sc = (request["sc"] != null && !string.IsNullOrEmpty(request["sc"])) ? Convert.ToDecimal(request["sc"]) : model.sc;

            // The copy runs after qsn has been assigned, so qsnl always equals the value this call
            // just stored. Because qsn falls back to 0 when absent, a request without qsn sets
            // both qsn and qsnl to 0, even if the model held other values before. Moving this line
            // above the qsn assignment would copy the stale value instead.
            model.qsnl = model.qsn;
            // This works the same way for zzn: zznl takes the value assigned a few lines earlier,
            // 0 when the key is absent or empty. Only qsn and zzn are mirrored here; qsy and zzy
            // are assigned but not copied into other fields.
            model.zznl = model.zzn;
        }
    }
}
