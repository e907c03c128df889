/*
 * Serves request handlers for nutrition-standard entries, record items and nutrition-evaluation
 * setup, reading input from the shared request and acting for currentOperator.yhid. Each public
 * handler first passes a table key and action to bLoginCzy.AppCheckOperator and works only if that
 * passes. On success it sets strCode to 200; any exception's message goes to strMsg instead.
 * Results go into the shared json buffer, and JString.CallBackCode wraps code, message and data
 * into the returned string. Text from the request goes through EscapeSql before it is spliced into
 * filter strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using BusinessLayer;
using db;
using Newtonsoft.Json;
using JDBGeneral;
using Newtonsoft.Json.Linq;
using JGeneral;
using eroStandComm;


namespace App.Etbj
{
    public partial class CheckupRecordHandler
    {

        public  string GetBzzList()
        {
            try
            {
                // Only the list step depends on the permission check; when it fails, strCode and
                // strMsg keep whatever AppCheckOperator wrote.
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_bzz", "browse", ref strCode, ref strMsg))
                {
                    string xm = request["xm"];
                    string lb=request["lb"];
                    // The xm match is a prefix match. A null xm becomes an empty string in the
                    // concatenation, so the filter reads xm like '%' and any xm matches.
                    string filter = "  and xm like '" + EscapeSql(xm) + "%' and lb='" + EscapeSql(lb) + "'";
                    List<StandardEntry> list = bDmyyfxbzz.GetModelFilter(currentOperator.yhid,filter);
                    // An empty list appends nothing, so the data part stays empty while the call
                    // still reports success.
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


            // Trailing commas are trimmed from the shared buffer before it becomes the data value.
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(new char[] { ',' }) );
        }

        /// <summary>
        /// Collects one message per missing field and returns them concatenated. An empty string
        /// means every check passed; two empty fields give two messages back to back.
        /// </summary>
        public string BzzDataCheck(StandardEntry model)
        {
            StringBuilder str = new StringBuilder();
            // A bzzid equal to the type's default int counts as missing.
            if (model.bzzid == DefaultValue.DefaultValueForInt)
            {
                str.Append("主键不能为空!");
            }
            if (string.IsNullOrEmpty(model.dwid))
            {
                str.Append("单位id不能为空!");
            }

            if (string.IsNullOrEmpty(model.lb))
            {
                str.Append("类别不能为空!");
            }
            if (string.IsNullOrEmpty(model.xm))
            {
                str.Append("项目不能为空!");
            }
            if (string.IsNullOrEmpty(model.yhid))
            {
                str.Append("yhid不能为空!");
            }

            return str.ToString();
        }



        public string AddJtetbjzd()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_jtet_bjzd", "add", ref strCode, ref strMsg))
                {
                    // yhid and sjid are set here, and JtetbjzdModel never writes them, so request
                    // values cannot override them.
                    dm_jtet_bjzd model = new dm_jtet_bjzd();
                    model.yhid = currentOperator.yhid;
                    // The id must be computed before Add; it is the next free value in the
                    // 5-prefixed range used by GetJtetbjzdList.
                    model.sjid= GetJtetbjzdSjid();
                    model.last_modified = DateTime.Now;
                    JtetbjzdModel(model);
                    bDmjtetbjzd.Add(model);
                    strCode = StatusCode._200;
                    strMsg = "新增成功";
                }

            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }


            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(new char[] { ',' }));
        }



        public string UpdateJtetbjzd()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_jtet_bjzd", "edit", ref strCode, ref strMsg))
                {
                    // Text that is not a number throws here and is reported through strMsg.
                    int sjid = Convert.ToInt32(request["sjid"]);
                    // The lookup is scoped to the operator's yhid, so a record of another user
                    // reads as not found.
                    dm_jtet_bjzd model = bDmjtetbjzd.GetModel(currentOperator.yhid, sjid);
                    if (model != null)
                    {
                        model.last_modified = DateTime.Now;
                        JtetbjzdModel(model);
                        bDmjtetbjzd.Update(model);
                        strCode = StatusCode._200;
                        strMsg = "修改成功";
                    }
                    else
                    {
                        // strCode is not set to 200 on this path.
                        strMsg = "数据不存在";
                    }
                }

            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }


            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(new char[] { ',' }));
        }

        public string DeleteJtetbjzd()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_jtet_bjzd", "delete", ref strCode, ref strMsg))
                {
                    int sjid = Convert.ToInt32(request["sjid"]);
                    // Deletion goes ahead only after the record is confirmed to exist for this
                    // user.
                    dm_jtet_bjzd model = bDmjtetbjzd.GetModel(currentOperator.yhid, sjid);
                    if (model != null)
                    {
                        bDmjtetbjzd.Delete(currentOperator.yhid, sjid);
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


            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(new char[] { ',' }));
        }

        /// <summary>
        /// A field is overwritten only when the request carries its key. Absent keys keep the
        /// current value, so an update can change a single field and leave the rest alone.
        /// </summary>
        private void JtetbjzdModel(dm_jtet_bjzd model)
        {
         
            model.bh = request["bh"] == null ? model.bh : Convert.ToString(request["bh"]);
            model.lr = request["lr"] == null ? model.lr : Convert.ToString(request["lr"]);
            model.syz_jb = request["syz_jb"] == null ? model.syz_jb : Convert.ToString(request["syz_jb"]);
            model.syz_qd = request["syz_qd"] == null ? model.syz_qd : Convert.ToString(request["syz_qd"]);
        }

       

        public string GetJtetbjzdList()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_jtet_bjzd", "browse", ref strCode, ref strMsg))
                {
                    // Same range as the id generator: sjid values starting with 5, excluding 5
                    // itself.
                    string filter = " and  sjid like '5%' and sjid!=5";

                    List<dm_jtet_bjzd> list = bDmjtetbjzd.GetModelFilter(currentOperator.yhid, filter);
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


            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(new char[] { ',' }));
        }


        /// <summary>
        /// Next record-item id for this user: the highest sjid starting with 5, other than 5 itself,
        /// plus one; 501 when there is none. Example: highest 517 gives 518. The LIKE on sjid
        /// matches by text, so order by sjid decides which value counts as highest.
        /// </summary>
        private int GetJtetbjzdSjid()
        {
            int sjid = 0;
            // yhid is escaped because it is concatenated into the SQL text.
            string sql = "select top 1 sjid from " + DbHelper._ET + ".dbo.dm_jtet_bjzd where yhid='" + EscapeSql(currentOperator.yhid) + "' and  sjid like '5%' and sjid!=5 order by sjid desc";
            object obj = DbHelper.GetSingle(sql);
            if (obj != null)
            {

                sjid = Convert.ToInt32(obj) + 1;

            }
            else
            {
                sjid = 501;
            }
            return sjid;
        }



        public string InitYypj()
        {
            try
            {
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_yypj", "add", ref strCode, ref strMsg))
                {
                    string lb = request["lb"];
                    string filter = " and lb='" + EscapeSql(lb) + "'";
                    // Existing rows for the category mean setup already ran, so a second call with
                    // the same lb reports that and does not return 200.
                    List<dm_yyfx_yypj> list = bDmyyfxyypj.GetModelFilter(currentOperator.yhid,filter);
                    if (list.Count > 0)
                    {
                        strMsg = "数据已经初始化";
                    }
                    else
                    {
                        ArrayList listSql = new ArrayList();
                        // InitYypjData fills listSql with the statements for this category, and
                        // ExecuteSqlTran then runs them together.
                        InitYypjData(listSql, lb);
                        DbHelper.ExecuteSqlTran(listSql);
                        strCode = StatusCode._200;
                        strMsg = "初始化成功";
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = JString.ReplaceAll(ex.Message.ToString());
            }
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(new char[] { ',' }));
        }

        /// <summary>
        /// Doubles each single quote so that the value stays inside a quoted SQL literal; for
        /// example a'b becomes a''b. Null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }

}
