/*
 * Seeds and edits the per-user nutrition rating list held in dm_yyfx_yypj. InitYypjData builds 52
 * default rows for one category and appends each insert command to a list the caller supplies, so
 * the caller decides when they run. UpdateYypj is the request handler that later switches the ypj
 * flag on one of those rows. It finds the row by the same yhid, pjid, lb and dwid the seeding
 * wrote, after ValidateUpdateYypj has parsed the flag. Both rely on shared class state:
 * currentOperator for identity, request for input, and strCode, strMsg and json for the reply.
 */
using db;
using BusinessLayer;
using JGeneral;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
namespace App.Etbj
{
    public partial class CheckupRecordHandler
    {
        /// <summary>
        /// 初始营养评价数据数据
        /// </summary>
        private void InitYypjData(ArrayList list,string lb)
        {
            // This method writes no rows itself. Each block adds the SQL returned by AddSql to the
            // caller's list, and the caller executes them. Nothing reaches the database if the
            // caller never runs the list. There are 52 items in all, with pjid numbered 1 to 52 in
            // list order. UpdateYypj finds a row by pjid, so these numbers must stay stable once
            // rows exist; renumbering would point existing requests at different nutrients. Every
            // row is tied to the current user (yhid), the unit (dwid) and the given category lb.
            // Calling this twice for the same user, unit and lb adds a second set with the same
            // keys.
            dm_yyfx_yypj yypj1 = new dm_yyfx_yypj();
            // yhid, pjid, lb and dwid together form the key that bDmyyfxyypj.GetModel and Update
            // use, so all four must be set here for UpdateYypj to find the row later.
            yypj1.yhid = currentOperator.yhid;
            yypj1.pjid = 1;
            yypj1.lb = lb;
            // bm is the short code that goes with each item, and every bm in this list is
            // distinct. mc is the display name and dw is the unit. Changing a code or unit here
            // affects only rows created afterwards.
            yypj1.bm = "nl";
            yypj1.mc = "能量";
            // Energy is the only item in kilocalories; water through ash (pjid 2 to 7) are all in
            // grams.
            yypj1.dw = "千卡";
            // Energy, water, protein and fat are evaluated by default.
            yypj1.ypj = true;
            // Every default row starts with zt set to 0.
            yypj1.zt = 0;
            // dwid comes from the operator, not from a parameter, so operators of different units
            // each get their own set of rows.
            yypj1.dwid = currentOperator.dwid;
            // cjrq and bbh each read DateTime.Now separately, so within one row they can differ by
            // a few ticks. Rows created later in the list also get later times.
            yypj1.cjrq = DateTime.Now;
            yypj1.bbh = DateTime.Now;
            // The creator fields record who ran the seeding: the operator's ryid and display name
            // xm. gxrq is not set here; UpdateYypj is the only place that writes it.
            yypj1.cjczyid = currentOperator.ryid;
            yypj1.cjczyxm = currentOperator.xm;
            // AddSql only builds the command. Each block appends one, so the list receives them in
            // pjid order from 1 to 52.
            list.Add(bDmyyfxyypj.AddSql(yypj1));

            // Water, pjid 2. To switch it off later, a request sends pjid=2, the same lb, and
            // ypj=false to UpdateYypj.
            dm_yyfx_yypj yypj2 = new dm_yyfx_yypj();
            yypj2.yhid = currentOperator.yhid;
            yypj2.pjid = 2;
            yypj2.lb = lb;
            yypj2.bm = "sf";
            yypj2.mc = "水分";
            yypj2.dw = "克";
            yypj2.ypj = true;
            yypj2.zt = 0;
            yypj2.dwid = currentOperator.dwid;
            yypj2.cjrq = DateTime.Now;
            yypj2.bbh = DateTime.Now;
            yypj2.cjczyid = currentOperator.ryid;
            yypj2.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj2));

            dm_yyfx_yypj yypj3 = new dm_yyfx_yypj();
            yypj3.yhid = currentOperator.yhid;
            yypj3.pjid = 3;
            yypj3.lb = lb;
            yypj3.bm = "dbz";
            yypj3.mc = "蛋白质";
            yypj3.dw = "克";
            yypj3.ypj = true;
            yypj3.zt = 0;
            yypj3.dwid = currentOperator.dwid;
            yypj3.cjrq = DateTime.Now;
            yypj3.bbh = DateTime.Now;
            yypj3.cjczyid = currentOperator.ryid;
            yypj3.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj3));

            // Fat, pjid 4, is the last of the default-on items before the off group at pjid 5 to
            // 7.
            dm_yyfx_yypj yypj4 = new dm_yyfx_yypj();
            yypj4.yhid = currentOperator.yhid;
            yypj4.pjid = 4;
            yypj4.lb = lb;
            yypj4.bm = "zf";
            yypj4.mc = "脂肪";
            yypj4.dw = "克";
            yypj4.ypj = true;
            yypj4.zt = 0;
            yypj4.dwid = currentOperator.dwid;
            yypj4.cjrq = DateTime.Now;
            yypj4.bbh = DateTime.Now;
            yypj4.cjczyid = currentOperator.ryid;
            yypj4.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj4));

            dm_yyfx_yypj yypj5 = new dm_yyfx_yypj();
            yypj5.yhid = currentOperator.yhid;
            yypj5.pjid = 5;
            yypj5.lb = lb;
            yypj5.bm = "ssxw";
            yypj5.mc = "膳食纤维";
            yypj5.dw = "克";
            // Dietary fibre, carbohydrate (pjid 6) and ash (pjid 7) are stored but not evaluated
            // by default. Staff can switch them on later through UpdateYypj.
            yypj5.ypj = false;
            yypj5.zt = 0;
            yypj5.dwid = currentOperator.dwid;
            yypj5.cjrq = DateTime.Now;
            yypj5.bbh = DateTime.Now;
            yypj5.cjczyid = currentOperator.ryid;
            yypj5.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj5));

            dm_yyfx_yypj yypj6 = new dm_yyfx_yypj();
            yypj6.yhid = currentOperator.yhid;
            yypj6.pjid = 6;
            yypj6.lb = lb;
            yypj6.bm = "tshhw";
            yypj6.mc = "碳水化合物";
            yypj6.dw = "克";
            yypj6.ypj = false;
            yypj6.zt = 0;
            yypj6.dwid = currentOperator.dwid;
            yypj6.cjrq = DateTime.Now;
            yypj6.bbh = DateTime.Now;
            yypj6.cjczyid = currentOperator.ryid;
            yypj6.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj6));

            dm_yyfx_yypj yypj7 = new dm_yyfx_yypj();
            yypj7.yhid = currentOperator.yhid;
            yypj7.pjid = 7;
            yypj7.lb = lb;
            yypj7.bm = "hf";
            yypj7.mc = "灰分";
            yypj7.dw = "克";
            yypj7.ypj = false;
            yypj7.zt = 0;
            yypj7.dwid = currentOperator.dwid;
            yypj7.cjrq = DateTime.Now;
            yypj7.bbh = DateTime.Now;
            yypj7.cjczyid = currentOperator.ryid;
            yypj7.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj7));


            dm_yyfx_yypj yypj8 = new dm_yyfx_yypj();
            yypj8.yhid = currentOperator.yhid;
            yypj8.pjid = 8;
            yypj8.lb = lb;
            yypj8.bm = "hlbs";
            yypj8.mc = "胡萝卜素";
            // Vitamin units vary item by item: micrograms for pjid 8, 9, 14 and 16, and milligrams
            // for pjid 10 to 13, 15 and 17.
            yypj8.dw = "微克";
            // From carotene (pjid 8) through selenium (pjid 27), every vitamin and mineral is
            // evaluated by default.
            yypj8.ypj = true;
            yypj8.zt = 0;
            yypj8.dwid = currentOperator.dwid;
            yypj8.cjrq = DateTime.Now;
            yypj8.bbh = DateTime.Now;
            yypj8.cjczyid = currentOperator.ryid;
            yypj8.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj8));


            dm_yyfx_yypj yypj9 = new dm_yyfx_yypj();
            yypj9.yhid = currentOperator.yhid;
            yypj9.pjid = 9;
            yypj9.lb = lb;
            yypj9.bm = "va";
            // The vitamin names carry their short letter form in brackets, such as Va or Vb1, as
            // part of the display name.
            yypj9.mc = "视黄醇(Va)";
            yypj9.dw = "微克";
            yypj9.ypj = true;
            yypj9.zt = 0;
            yypj9.dwid = currentOperator.dwid;
            yypj9.cjrq = DateTime.Now;
            yypj9.bbh = DateTime.Now;
            yypj9.cjczyid = currentOperator.ryid;
            yypj9.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj9));

            dm_yyfx_yypj yypj10 = new dm_yyfx_yypj();
            yypj10.yhid = currentOperator.yhid;
            yypj10.pjid = 10;
            yypj10.lb = lb;
            // Vitamin codes are the lower-case form of the bracketed letters in mc, for example
            // vb1 for Vb1.
            yypj10.bm = "vb1";
            yypj10.mc = "硫胺素(Vb1)";
            yypj10.dw = "毫克";
            yypj10.ypj = true;
            yypj10.zt = 0;
            yypj10.dwid = currentOperator.dwid;
            yypj10.cjrq = DateTime.Now;
            yypj10.bbh = DateTime.Now;
            yypj10.cjczyid = currentOperator.ryid;
            yypj10.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj10));

            dm_yyfx_yypj yypj11 = new dm_yyfx_yypj();
            yypj11.yhid = currentOperator.yhid;
            yypj11.pjid = 11;
            yypj11.lb = lb;
            yypj11.bm = "vb2";
            yypj11.mc = "核黄素(Vb2)";
            yypj11.dw = "毫克";
            yypj11.ypj = true;
            yypj11.zt = 0;
            yypj11.dwid = currentOperator.dwid;
            yypj11.cjrq = DateTime.Now;
            yypj11.bbh = DateTime.Now;
            yypj11.cjczyid = currentOperator.ryid;
            yypj11.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj11));

            dm_yyfx_yypj yypj12 = new dm_yyfx_yypj();
            yypj12.yhid = currentOperator.yhid;
            yypj12.pjid = 12;
            yypj12.lb = lb;
            // Niacin breaks that pattern: its code is nks rather than a v-code, and its name
            // carries a second name and Vpp in brackets.
            yypj12.bm = "nks";
            yypj12.mc = "尼克酸(烟酸,Vpp)";
            yypj12.dw = "毫克";
            yypj12.ypj = true;
            yypj12.zt = 0;
            yypj12.dwid = currentOperator.dwid;
            yypj12.cjrq = DateTime.Now;
            yypj12.bbh = DateTime.Now;
            yypj12.cjczyid = currentOperator.ryid;
            yypj12.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj12));

            dm_yyfx_yypj yypj13 = new dm_yyfx_yypj();
            yypj13.yhid = currentOperator.yhid;
            yypj13.pjid = 13;
            yypj13.lb = lb;
            yypj13.bm = "vb6";
            yypj13.mc = "维生素B6";
            yypj13.dw = "毫克";
            yypj13.ypj = true;
            yypj13.zt = 0;
            yypj13.dwid = currentOperator.dwid;
            yypj13.cjrq = DateTime.Now;
            yypj13.bbh = DateTime.Now;
            yypj13.cjczyid = currentOperator.ryid;
            yypj13.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj13));


            dm_yyfx_yypj yypj14 = new dm_yyfx_yypj();
            yypj14.yhid = currentOperator.yhid;
            yypj14.pjid = 14;
            yypj14.lb = lb;
            yypj14.bm = "vb12";
            yypj14.mc = "维生素B12";
            // B12 is in micrograms while B6 just above is in milligrams, so the unit has to be
            // checked on each block rather than assumed for a group.
            yypj14.dw = "微克";
            yypj14.ypj = true;
            yypj14.zt = 0;
            yypj14.dwid = currentOperator.dwid;
            yypj14.cjrq = DateTime.Now;
            yypj14.bbh = DateTime.Now;
            yypj14.cjczyid = currentOperator.ryid;
            yypj14.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj14));


            dm_yyfx_yypj yypj15 = new dm_yyfx_yypj();
            yypj15.yhid = currentOperator.yhid;
            yypj15.pjid = 15;
            yypj15.lb = lb;
            yypj15.bm = "vc";
            yypj15.mc = "维生素C";
            yypj15.dw = "毫克";
            yypj15.ypj = true;
            yypj15.zt = 0;
            yypj15.dwid = currentOperator.dwid;
            yypj15.cjrq = DateTime.Now;
            yypj15.bbh = DateTime.Now;
            yypj15.cjczyid = currentOperator.ryid;
            yypj15.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj15));


            dm_yyfx_yypj yypj16 = new dm_yyfx_yypj();
            yypj16.yhid = currentOperator.yhid;
            yypj16.pjid = 16;
            yypj16.lb = lb;
            yypj16.bm = "vd";
            yypj16.mc = "维生素D";
            yypj16.dw = "微克";
            yypj16.ypj = true;
            yypj16.zt = 0;
            yypj16.dwid = currentOperator.dwid;
            yypj16.cjrq = DateTime.Now;
            yypj16.bbh = DateTime.Now;
            yypj16.cjczyid = currentOperator.ryid;
            yypj16.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj16));

            dm_yyfx_yypj yypj17 = new dm_yyfx_yypj();
            yypj17.yhid = currentOperator.yhid;
            yypj17.pjid = 17;
            yypj17.lb = lb;
            yypj17.bm = "ve";
            yypj17.mc = "维生素E";
            yypj17.dw = "毫克";
            yypj17.ypj = true;
            yypj17.zt = 0;
            yypj17.dwid = currentOperator.dwid;
            yypj17.cjrq = DateTime.Now;
            yypj17.bbh = DateTime.Now;
            yypj17.cjczyid = currentOperator.ryid;
            yypj17.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj17));


            // Minerals start here at pjid 18 and run to pjid 27. Their codes are whole syllables
            // such as jia or na rather than letter abbreviations.
            dm_yyfx_yypj yypj18 = new dm_yyfx_yypj();
            yypj18.yhid = currentOperator.yhid;
            yypj18.pjid = 18;
            yypj18.lb = lb;
            yypj18.bm = "jia";
            yypj18.mc = "钾";
            // Every mineral from pjid 18 to 26 is in milligrams; selenium at pjid 27 is the only
            // mineral in micrograms.
            yypj18.dw = "毫克";
            yypj18.ypj = true;
            yypj18.zt = 0;
            yypj18.dwid = currentOperator.dwid;
            yypj18.cjrq = DateTime.Now;
            yypj18.bbh = DateTime.Now;
            yypj18.cjczyid = currentOperator.ryid;
            yypj18.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj18));

            dm_yyfx_yypj yypj19 = new dm_yyfx_yypj();
            yypj19.yhid = currentOperator.yhid;
            yypj19.pjid = 19;
            yypj19.lb = lb;
            yypj19.bm = "na";
            yypj19.mc = "钠";
            yypj19.dw = "毫克";
            yypj19.ypj = true;
            yypj19.zt = 0;
            yypj19.dwid = currentOperator.dwid;
            yypj19.cjrq = DateTime.Now;
            yypj19.bbh = DateTime.Now;
            yypj19.cjczyid = currentOperator.ryid;
            yypj19.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj19));

            dm_yyfx_yypj yypj20 = new dm_yyfx_yypj();
            yypj20.yhid = currentOperator.yhid;
            yypj20.pjid = 20;
            yypj20.lb = lb;
            yypj20.bm = "gai";
            yypj20.mc = "钙";
            yypj20.dw = "毫克";
            yypj20.ypj = true;
            yypj20.zt = 0;
            yypj20.dwid = currentOperator.dwid;
            yypj20.cjrq = DateTime.Now;
            yypj20.bbh = DateTime.Now;
            yypj20.cjczyid = currentOperator.ryid;
            yypj20.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj20));

            dm_yyfx_yypj yypj21 = new dm_yyfx_yypj();
            yypj21.yhid = currentOperator.yhid;
            yypj21.pjid = 21;
            yypj21.lb = lb;
            yypj21.bm = "mei";
            yypj21.mc = "镁";
            yypj21.dw = "毫克";
            yypj21.ypj = true;
            yypj21.zt = 0;
            yypj21.dwid = currentOperator.dwid;
            yypj21.cjrq = DateTime.Now;
            yypj21.bbh = DateTime.Now;
            yypj21.cjczyid = currentOperator.ryid;
            yypj21.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj21));

            dm_yyfx_yypj yypj22 = new dm_yyfx_yypj();
            yypj22.yhid = currentOperator.yhid;
            yypj22.pjid = 22;
            yypj22.lb = lb;
            yypj22.bm = "tie";
            yypj22.mc = "铁";
            yypj22.dw = "毫克";
            yypj22.ypj = true;
            yypj22.zt = 0;
            yypj22.dwid = currentOperator.dwid;
            yypj22.cjrq = DateTime.Now;
            yypj22.bbh = DateTime.Now;
            yypj22.cjczyid = currentOperator.ryid;
            yypj22.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj22));


            dm_yyfx_yypj yypj23 = new dm_yyfx_yypj();
            yypj23.yhid = currentOperator.yhid;
            yypj23.pjid = 23;
            yypj23.lb = lb;
            yypj23.bm = "meng";
            yypj23.mc = "锰";
            yypj23.dw = "毫克";
            yypj23.ypj = true;
            yypj23.zt = 0;
            yypj23.dwid = currentOperator.dwid;
            yypj23.cjrq = DateTime.Now;
            yypj23.bbh = DateTime.Now;
            yypj23.cjczyid = currentOperator.ryid;
            yypj23.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj23));

            dm_yyfx_yypj yypj24 = new dm_yyfx_yypj();
            yypj24.yhid = currentOperator.yhid;
            yypj24.pjid = 24;
            yypj24.lb = lb;
            yypj24.bm = "xin";
            yypj24.mc = "锌";
            yypj24.dw = "毫克";
            yypj24.ypj = true;
            yypj24.zt = 0;
            yypj24.dwid = currentOperator.dwid;
            yypj24.cjrq = DateTime.Now;
            yypj24.bbh = DateTime.Now;
            yypj24.cjczyid = currentOperator.ryid;
            yypj24.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj24));

            dm_yyfx_yypj yypj25 = new dm_yyfx_yypj();
            yypj25.yhid = currentOperator.yhid;
            yypj25.pjid = 25;
            yypj25.lb = lb;
            yypj25.bm = "tong";
            yypj25.mc = "铜";
            yypj25.dw = "毫克";
            yypj25.ypj = true;
            yypj25.zt = 0;
            yypj25.dwid = currentOperator.dwid;
            yypj25.cjrq = DateTime.Now;
            yypj25.bbh = DateTime.Now;
            yypj25.cjczyid = currentOperator.ryid;
            yypj25.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj25));

            dm_yyfx_yypj yypj26 = new dm_yyfx_yypj();
            yypj26.yhid = currentOperator.yhid;
            yypj26.pjid = 26;
            yypj26.lb = lb;
            yypj26.bm = "lin";
            yypj26.mc = "磷";
            yypj26.dw = "毫克";
            yypj26.ypj = true;
            yypj26.zt = 0;
            yypj26.dwid = currentOperator.dwid;
            yypj26.cjrq = DateTime.Now;
            yypj26.bbh = DateTime.Now;
            yypj26.cjczyid = currentOperator.ryid;
            yypj26.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj26));


            dm_yyfx_yypj yypj27 = new dm_yyfx_yypj();
            yypj27.yhid = currentOperator.yhid;
            yypj27.pjid = 27;
            yypj27.lb = lb;
            yypj27.bm = "xi";
            yypj27.mc = "硒";
            yypj27.dw = "微克";
            yypj27.ypj = true;
            yypj27.zt = 0;
            yypj27.dwid = currentOperator.dwid;
            yypj27.cjrq = DateTime.Now;
            yypj27.bbh = DateTime.Now;
            yypj27.cjczyid = currentOperator.ryid;
            yypj27.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj27));


            dm_yyfx_yypj yypj28 = new dm_yyfx_yypj();
            yypj28.yhid = currentOperator.yhid;
            yypj28.pjid = 28;
            yypj28.lb = lb;
            yypj28.bm = "zfs";
            yypj28.mc = "脂肪酸";
            yypj28.dw = "克";
            // From pjid 28 onward, fatty acids, cholesterol, the amino acids and the food groups
            // are all created with evaluation switched off.
            yypj28.ypj = false;
            yypj28.zt = 0;
            yypj28.dwid = currentOperator.dwid;
            yypj28.cjrq = DateTime.Now;
            yypj28.bbh = DateTime.Now;
            yypj28.cjczyid = currentOperator.ryid;
            yypj28.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj28));


            dm_yyfx_yypj yypj29 = new dm_yyfx_yypj();
            yypj29.yhid = currentOperator.yhid;
            yypj29.pjid = 29;
            yypj29.lb = lb;
            yypj29.bm = "dgc";
            yypj29.mc = "胆固醇";
            yypj29.dw = "克";
            yypj29.ypj = false;
            yypj29.zt = 0;
            yypj29.dwid = currentOperator.dwid;
            yypj29.cjrq = DateTime.Now;
            yypj29.bbh = DateTime.Now;
            yypj29.cjczyid = currentOperator.ryid;
            yypj29.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj29));


            dm_yyfx_yypj yypj30 = new dm_yyfx_yypj();
            yypj30.yhid = currentOperator.yhid;
            yypj30.pjid = 30;
            yypj30.lb = lb;
            // The amino acid items use bm codes with the "ajs_" prefix. ajs_zl (pjid 30) is the
            // total, and pjid 31 to 48 are the individual amino acids.
            yypj30.bm = "ajs_zl";
            yypj30.mc = "氨基酸";
            // All amino acid rows, the total and the individual ones, use milligrams.
            yypj30.dw = "毫克";
            yypj30.ypj = false;
            yypj30.zt = 0;
            yypj30.dwid = currentOperator.dwid;
            yypj30.cjrq = DateTime.Now;
            yypj30.bbh = DateTime.Now;
            yypj30.cjczyid = currentOperator.ryid;
            yypj30.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj30));

            dm_yyfx_yypj yypj31 = new dm_yyfx_yypj();
            yypj31.yhid = currentOperator.yhid;
            yypj31.pjid = 31;
            yypj31.lb = lb;
            // Each individual amino acid code is ajs_ followed by a short syllable. All 19 codes
            // from pjid 30 to 48 are distinct, so bm tells the amino acid rows apart.
            yypj31.bm = "ajs_yl";
            yypj31.mc = "异亮氨酸";
            yypj31.dw = "毫克";
            yypj31.ypj = false;
            yypj31.zt = 0;
            yypj31.dwid = currentOperator.dwid;
            yypj31.cjrq = DateTime.Now;
            yypj31.bbh = DateTime.Now;
            yypj31.cjczyid = currentOperator.ryid;
            yypj31.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj31));

            dm_yyfx_yypj yypj32 = new dm_yyfx_yypj();
            yypj32.yhid = currentOperator.yhid;
            yypj32.pjid = 32;
            yypj32.lb = lb;
            yypj32.bm = "ajs_liang";
            yypj32.mc = "亮氨酸";
            yypj32.dw = "毫克";
            yypj32.ypj = false;
            yypj32.zt = 0;
            yypj32.dwid = currentOperator.dwid;
            yypj32.cjrq = DateTime.Now;
            yypj32.bbh = DateTime.Now;
            yypj32.cjczyid = currentOperator.ryid;
            yypj32.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj32));

            dm_yyfx_yypj yypj33 = new dm_yyfx_yypj();
            yypj33.yhid = currentOperator.yhid;
            yypj33.pjid = 33;
            yypj33.lb = lb;
            yypj33.bm = "ajs_lai";
            yypj33.mc = "赖氨酸";
            yypj33.dw = "毫克";
            yypj33.ypj = false;
            yypj33.zt = 0;
            yypj33.dwid = currentOperator.dwid;
            yypj33.cjrq = DateTime.Now;
            yypj33.bbh = DateTime.Now;
            yypj33.cjczyid = currentOperator.ryid;
            yypj33.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj33));

            dm_yyfx_yypj yypj34 = new dm_yyfx_yypj();
            yypj34.yhid = currentOperator.yhid;
            yypj34.pjid = 34;
            yypj34.lb = lb;
            yypj34.bm = "ajs_dan";
            yypj34.mc = "蛋氨酸";
            yypj34.dw = "毫克";
            yypj34.ypj = false;
            yypj34.zt = 0;
            yypj34.dwid = currentOperator.dwid;
            yypj34.cjrq = DateTime.Now;
            yypj34.bbh = DateTime.Now;
            yypj34.cjczyid = currentOperator.ryid;
            yypj34.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj34));

            dm_yyfx_yypj yypj35 = new dm_yyfx_yypj();
            yypj35.yhid = currentOperator.yhid;
            yypj35.pjid = 35;
            yypj35.lb = lb;
            yypj35.bm = "ajs_guang";
            yypj35.mc = "胱氨酸";
            yypj35.dw = "毫克";
            yypj35.ypj = false;
            yypj35.zt = 0;
            yypj35.dwid = currentOperator.dwid;
            yypj35.cjrq = DateTime.Now;
            yypj35.bbh = DateTime.Now;
            yypj35.cjczyid = currentOperator.ryid;
            yypj35.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj35));

            dm_yyfx_yypj yypj36 = new dm_yyfx_yypj();
            yypj36.yhid = currentOperator.yhid;
            yypj36.pjid = 36;
            yypj36.lb = lb;
            yypj36.bm = "ajs_bb";
            yypj36.mc = "苯丙氨酸";
            yypj36.dw = "毫克";
            yypj36.ypj = false;
            yypj36.zt = 0;
            yypj36.dwid = currentOperator.dwid;
            yypj36.cjrq = DateTime.Now;
            yypj36.bbh = DateTime.Now;
            yypj36.cjczyid = currentOperator.ryid;
            yypj36.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj36));

            dm_yyfx_yypj yypj37 = new dm_yyfx_yypj();
            yypj37.yhid = currentOperator.yhid;
            yypj37.pjid = 37;
            yypj37.lb = lb;
            yypj37.bm = "ajs_luo";
            yypj37.mc = "酪氨酸";
            yypj37.dw = "毫克";
            yypj37.ypj = false;
            yypj37.zt = 0;
            yypj37.dwid = currentOperator.dwid;
            yypj37.cjrq = DateTime.Now;
            yypj37.bbh = DateTime.Now;
            yypj37.cjczyid = currentOperator.ryid;
            yypj37.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj37));

            dm_yyfx_yypj yypj38 = new dm_yyfx_yypj();
            yypj38.yhid = currentOperator.yhid;
            yypj38.pjid = 38;
            yypj38.lb = lb;
            yypj38.bm = "ajs_su";
            yypj38.mc = "苏氨酸";
            yypj38.dw = "毫克";
            yypj38.ypj = false;
            yypj38.zt = 0;
            yypj38.dwid = currentOperator.dwid;
            yypj38.cjrq = DateTime.Now;
            yypj38.bbh = DateTime.Now;
            yypj38.cjczyid = currentOperator.ryid;
            yypj38.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj38));

            dm_yyfx_yypj yypj39 = new dm_yyfx_yypj();
            yypj39.yhid = currentOperator.yhid;
            yypj39.pjid = 39;
            yypj39.lb = lb;
            yypj39.bm = "ajs_se";
            yypj39.mc = "色氨酸";
            yypj39.dw = "毫克";
            yypj39.ypj = false;
            yypj39.zt = 0;
            yypj39.dwid = currentOperator.dwid;
            yypj39.cjrq = DateTime.Now;
            yypj39.bbh = DateTime.Now;
            yypj39.cjczyid = currentOperator.ryid;
            yypj39.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj39));

            dm_yyfx_yypj yypj40 = new dm_yyfx_yypj();
            yypj40.yhid = currentOperator.yhid;
            yypj40.pjid = 40;
            yypj40.lb = lb;
            yypj40.bm = "ajs_jie";
            yypj40.mc = "缬氨酸";
            yypj40.dw = "毫克";
            yypj40.ypj = false;
            yypj40.zt = 0;
            yypj40.dwid = currentOperator.dwid;
            yypj40.cjrq = DateTime.Now;
            yypj40.bbh = DateTime.Now;
            yypj40.cjczyid = currentOperator.ryid;
            yypj40.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj40));

            dm_yyfx_yypj yypj41 = new dm_yyfx_yypj();
            yypj41.yhid = currentOperator.yhid;
            yypj41.pjid = 41;
            yypj41.lb = lb;
            yypj41.bm = "ajs_jing";
            yypj41.mc = "精氨酸";
            yypj41.dw = "毫克";
            yypj41.ypj = false;
            yypj41.zt = 0;
            yypj41.dwid = currentOperator.dwid;
            yypj41.cjrq = DateTime.Now;
            yypj41.bbh = DateTime.Now;
            yypj41.cjczyid = currentOperator.ryid;
            yypj41.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj41));

            dm_yyfx_yypj yypj42 = new dm_yyfx_yypj();
            yypj42.yhid = currentOperator.yhid;
            yypj42.pjid = 42;
            yypj42.lb = lb;
            yypj42.bm = "ajs_zu";
            yypj42.mc = "组氨酸";
            yypj42.dw = "毫克";
            yypj42.ypj = false;
            yypj42.zt = 0;
            yypj42.dwid = currentOperator.dwid;
            yypj42.cjrq = DateTime.Now;
            yypj42.bbh = DateTime.Now;
            yypj42.cjczyid = currentOperator.ryid;
            yypj42.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj42));


            dm_yyfx_yypj yypj43 = new dm_yyfx_yypj();
            yypj43.yhid = currentOperator.yhid;
            yypj43.pjid = 43;
            yypj43.lb = lb;
            yypj43.bm = "ajs_bin";
            yypj43.mc = "丙氨酸";
            yypj43.dw = "毫克";
            yypj43.ypj = false;
            yypj43.zt = 0;
            yypj43.dwid = currentOperator.dwid;
            yypj43.cjrq = DateTime.Now;
            yypj43.bbh = DateTime.Now;
            yypj43.cjczyid = currentOperator.ryid;
            yypj43.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj43));

            dm_yyfx_yypj yypj44 = new dm_yyfx_yypj();
            yypj44.yhid = currentOperator.yhid;
            yypj44.pjid = 44;
            yypj44.lb = lb;
            yypj44.bm = "ajs_td";
            yypj44.mc = "天冬氨酸";
            yypj44.dw = "毫克";
            yypj44.ypj = false;
            yypj44.zt = 0;
            yypj44.dwid = currentOperator.dwid;
            yypj44.cjrq = DateTime.Now;
            yypj44.bbh = DateTime.Now;
            yypj44.cjczyid = currentOperator.ryid;
            yypj44.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj44));

            dm_yyfx_yypj yypj45 = new dm_yyfx_yypj();
            yypj45.yhid = currentOperator.yhid;
            yypj45.pjid = 45;
            yypj45.lb = lb;
            yypj45.bm = "ajs_gu";
            yypj45.mc = "谷氨酸";
            yypj45.dw = "毫克";
            yypj45.ypj = false;
            yypj45.zt = 0;
            yypj45.dwid = currentOperator.dwid;
            yypj45.cjrq = DateTime.Now;
            yypj45.bbh = DateTime.Now;
            yypj45.cjczyid = currentOperator.ryid;
            yypj45.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj45));

            dm_yyfx_yypj yypj46 = new dm_yyfx_yypj();
            yypj46.yhid = currentOperator.yhid;
            yypj46.pjid = 46;
            yypj46.lb = lb;
            yypj46.bm = "ajs_gan";
            yypj46.mc = "甘氨酸";
            yypj46.dw = "毫克";
            yypj46.ypj = false;
            yypj46.zt = 0;
            yypj46.dwid = currentOperator.dwid;
            yypj46.cjrq = DateTime.Now;
            yypj46.bbh = DateTime.Now;
            yypj46.cjczyid = currentOperator.ryid;
            yypj46.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj46));

            dm_yyfx_yypj yypj47 = new dm_yyfx_yypj();
            yypj47.yhid = currentOperator.yhid;
            yypj47.pjid = 47;
            yypj47.lb = lb;
            yypj47.bm = "ajs_pu";
            yypj47.mc = "脯氨酸";
            yypj47.dw = "毫克";
            yypj47.ypj = false;
            yypj47.zt = 0;
            yypj47.dwid = currentOperator.dwid;
            yypj47.cjrq = DateTime.Now;
            yypj47.bbh = DateTime.Now;
            yypj47.cjczyid = currentOperator.ryid;
            yypj47.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj47));

            // Serine at pjid 48 closes the amino acid block, and pjid 49 follows directly, so no
            // number between 1 and 52 is left unused.
            dm_yyfx_yypj yypj48 = new dm_yyfx_yypj();
            yypj48.yhid = currentOperator.yhid;
            yypj48.pjid = 48;
            yypj48.lb = lb;
            yypj48.bm = "ajs_si";
            yypj48.mc = "丝氨酸";
            yypj48.dw = "毫克";
            yypj48.ypj = false;
            yypj48.zt = 0;
            yypj48.dwid = currentOperator.dwid;
            yypj48.cjrq = DateTime.Now;
            yypj48.bbh = DateTime.Now;
            yypj48.cjczyid = currentOperator.ryid;
            yypj48.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj48));

            dm_yyfx_yypj yypj49 = new dm_yyfx_yypj();
            yypj49.yhid = currentOperator.yhid;
            yypj49.pjid = 49;
            yypj49.lb = lb;
            // pjid 49 to 52 are food groups rather than nutrients, all weighed in grams: animal
            // foods, plant foods, vegetables and coloured vegetables.
            yypj49.bm = "dw";
            yypj49.mc = "动物性食品";
            // The bm value dw set just above is a code. It has nothing to do with this dw field,
            // which holds the unit.
            yypj49.dw = "克";
            yypj49.ypj = false;
            yypj49.zt = 0;
            yypj49.dwid = currentOperator.dwid;
            yypj49.cjrq = DateTime.Now;
            yypj49.bbh = DateTime.Now;
            yypj49.cjczyid = currentOperator.ryid;
            yypj49.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj49));

            dm_yyfx_yypj yypj50 = new dm_yyfx_yypj();
            yypj50.yhid = currentOperator.yhid;
            yypj50.pjid = 50;
            yypj50.lb = lb;
            yypj50.bm = "zw";
            yypj50.mc = "植物性食品";
            yypj50.dw = "克";
            yypj50.ypj = false;
            yypj50.zt = 0;
            yypj50.dwid = currentOperator.dwid;
            yypj50.cjrq = DateTime.Now;
            yypj50.bbh = DateTime.Now;
            yypj50.cjczyid = currentOperator.ryid;
            yypj50.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj50));

            dm_yyfx_yypj yypj51 = new dm_yyfx_yypj();
            yypj51.yhid = currentOperator.yhid;
            yypj51.pjid = 51;
            yypj51.lb = lb;
            yypj51.bm = "sc";
            yypj51.mc = "蔬菜";
            yypj51.dw = "克";
            yypj51.ypj = false;
            yypj51.zt = 0;
            yypj51.dwid = currentOperator.dwid;
            yypj51.cjrq = DateTime.Now;
            yypj51.bbh = DateTime.Now;
            yypj51.cjczyid = currentOperator.ryid;
            yypj51.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj51));

            // Coloured vegetables, pjid 52, is the last item. After this block the method returns
            // having appended exactly 52 commands and done nothing else to the list.
            dm_yyfx_yypj yypj52 = new dm_yyfx_yypj();
            yypj52.yhid = currentOperator.yhid;
            yypj52.pjid = 52;
            yypj52.lb = lb;
            yypj52.bm = "yssc";
            yypj52.mc = "有色蔬菜";
            yypj52.dw = "克";
            yypj52.ypj = false;
            yypj52.zt = 0;
            yypj52.dwid = currentOperator.dwid;
            yypj52.cjrq = DateTime.Now;
            yypj52.bbh = DateTime.Now;
            yypj52.cjczyid = currentOperator.ryid;
            yypj52.cjczyxm = currentOperator.xm;
            list.Add(bDmyyfxyypj.AddSql(yypj52));

        }

        /// <summary>
        /// 修改评价表營養素評價是否評價
        /// </summary>
        public String UpdateYypj()
        {
            // The whole request runs inside this try, so the permission check, parsing and
            // database calls all report failures through strMsg instead of throwing to the caller.
            try
            {
                // Editing needs the "edit" right on dm_yyfx_yypj. If the check fails, nothing
                // below runs, and the reply carries whatever strCode and strMsg the check wrote
                // back through its ref parameters.
                if (bLoginCzy.AppCheckOperator(currentOperator, "dm_yyfx_yypj", "edit", ref strCode, ref strMsg))
                {
                    // Convert.ToInt32 on a missing parameter gives 0, and no default row has pjid
                    // 0, so that request falls into the not-found branch. A value that isn't a
                    // number throws a FormatException. The catch below turns that into the reply
                    // message.
                    int pjid = System.Convert.ToInt32(request["pjid"]);
                    // A missing lb stays null, and no row is expected to match a null category, so
                    // the request ends as not found.
                    String lb = System.Convert.ToString(request["lb"]);
                    // ypj is assigned only through ValidateUpdateYypj's out parameter, and it is
                    // read only when that call returned an empty string.
                    bool ypj;
                    // For ypj=TRUE the check passes and ypj becomes true. For ypj=1 it returns the
                    // type error text, and the row is left unchanged even if it exists.
                    String validateCode = ValidateUpdateYypj(out ypj);
                    // The lookup key is the current user (yhid), the item number (pjid), the
                    // category (lb) and the current unit (dwid). These are the same four values
                    // InitYypjData writes. A request can therefore only reach rows of the caller's
                    // own user and unit, and only if lb matches the category those rows were
                    // created with.
                    dm_yyfx_yypj model = bDmyyfxyypj.GetModel(currentOperator.yhid, pjid, lb,currentOperator.dwid);
                    // A failed ypj check answers with its own message, a row that isn't found with
                    // "not found". strCode is not set to 200 in that branch, so only a real
                    // update reports success. GetModel still runs when validation fails, because
                    // the check on validateCode comes after the lookup.
                    if (model != null && String.IsNullOrEmpty(validateCode))
                    {
                        // Only the evaluation flag and the update time change. Name, unit, code
                        // and creation fields keep the values set when the defaults were created.
                        model.ypj = ypj;
                        // gxrq is written only here, so a row that has never been switched still
                        // has gxrq as the seeding insert left it.
                        model.gxrq = DateTime.Now;
                        // The int returned by Update is not inspected, so success is reported
                        // whenever Update returns without an exception.
                        bDmyyfxyypj.Update(model);
                        strCode = StatusCode._200;
                        strMsg = "修改成功";
                    }
                    else
                    {
                        // Example: pjid=60 with ypj=true finds no row, because seeding numbers
                        // only 1 to 52, so the not-found text is sent. pjid=3 with ypj=abc sends
                        // the validation text instead, whether or not the row exists.
                        strMsg = String.IsNullOrEmpty(validateCode) ? "要修的数据不存在，请检查请求参数" : validateCode;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception becomes the reply message after passing through
                // JString.ReplaceAll. strCode keeps whatever value it had before the failure.
                strMsg = JString.ReplaceAll(e.Message.ToString());
            }
            // The reply is always built here, whether the call succeeded, was refused or threw. A
            // trailing comma left in the json buffer is trimmed so the "data" part stays well
            // formed.
            return JString.CallBackCode(strCode, strMsg, "data", json.ToString().TrimEnd(new char[] { ',' }));
        }
        /// <summary>
        /// Reads ypj from the request and hands the parsed flag back through the out parameter. It
        /// checks only ypj, not pjid or lb.
        /// </summary>
        private string ValidateUpdateYypj(out bool ypj)
        {
            string valiStr = string.Empty;
            // Boolean.TryParse accepts only "true" or "false", ignoring case and surrounding
            // spaces. Values such as "1", "0" or "yes" are rejected. On failure ypj is left false,
            // but the non-empty message stops the caller from using it.
            if (!Boolean.TryParse(request["ypj"],out ypj))
            {
                // A missing ypj parameter also lands here, because TryParse fails on null, so
                // leaving the field out and sending a bad value give the same message.
                valiStr = "是否需要评价为空或者类型错误";
            }
            // An empty string means the input is valid. Any other text is the error shown to the
            // user.
            return valiStr;
        }
    }
}
