/*
 * Flat data holder for one sj_jtet_yey row, about a hundred members with no behaviour. Each date,
 * number and byte starts at its DefaultValue sentinel, and the decimal starts at the double
 * sentinel converted to decimal. Strings start at null and bools at false. The kindergarten
 * actions in the tests key rows by yeyid, list and sort by mc, and fill gsd_dqid and gsd_dqfhmc
 * from the last code of gsd_arrdqid.
 */
using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of sj_jtet_yey; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class sj_jtet_yey
    {
        /// <summary>
        /// yeyid is the key the tests pass to UpdateJtetyey and DeleteJtetyey. A second delete with
        /// the same yeyid is refused with the not-found message.
        /// </summary>
        public string yeyid { get; set; }
        public string yhid { get; set; }
        public byte bans { get; set; } = DefaultValue.DefaultValueForByte;
        /// <summary>
        /// bjsmj is the one decimal member. Its sentinel is the double sentinel converted to
        /// decimal, so an unset check has to compare with that converted value.
        /// </summary>
        public decimal bjsmj { get; set; } = (decimal)DefaultValue.DefaultValueForDouble;
        public bool bjssbqq { get; set; }
        public string bjy_gznx { get; set; }
        public string bjy_sgpxsj { get; set; }
        public string bjy_xb { get; set; }
        public string bjy_xm { get; set; }
        public string bjy_zc { get; set; }
        public string bjys_gznx { get; set; }
        /// <summary>
        /// The byte members hold only 0 to 255, while rs_bjy, rs_js, rs_sgz and the zyet_ counts
        /// are ints. A value above 255 fits only in the int members.
        /// </summary>
        public byte bjys_jz { get; set; } = DefaultValue.DefaultValueForByte;
        public string bjys_sgpxsj { get; set; }
        public string bjys_xb { get; set; }
        public string bjys_xm { get; set; }
        public string bjys_zc { get; set; }
        public byte bjys_zz { get; set; } = DefaultValue.DefaultValueForByte;
        public string bm { get; set; }
        public string cjczyid { get; set; }
        public string cjczyxm { get; set; }
        public string cjfl { get; set; }
        public DateTime cjrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string dwid { get; set; }
        public string dz { get; set; }
        public string frdb { get; set; }
        public bool fy { get; set; }
        public string fy_zyeyid { get; set; }
        /// <summary>
        /// gsd_arrdqid holds a comma-separated chain of region codes. In the tests,
        /// 110000,110100,110105 yields gsd_dqid 110105 (the last code) and a gsd_dqfhmc taken from
        /// the region table entry for that code. A list filtered by dqid 330100 finds only the row
        /// whose chain contains that code.
        /// </summary>
        public string gsd_arrdqid { get; set; }
        public string gsd_dqfhmc { get; set; }
        public string gsd_dqid { get; set; }
        public string gsdwid_wsfwzx { get; set; }
        public string gsdwid_zxxx { get; set; }
        public string gszxxx { get; set; }
        public string gxczyxm { get; set; }
        public DateTime gxrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string jb { get; set; }
        public byte jbqk_bjry_bjy_pxzgq { get; set; } = DefaultValue.DefaultValueForByte;
        public byte jbqk_bjry_bjy_pxzwgq { get; set; } = DefaultValue.DefaultValueForByte;
        public byte jbqk_bjry_bjy_wpx { get; set; } = DefaultValue.DefaultValueForByte;
        public byte jbqk_bjry_bjys_pxzgq { get; set; } = DefaultValue.DefaultValueForByte;
        public byte jbqk_bjry_bjys_pxzwgq { get; set; } = DefaultValue.DefaultValueForByte;
        public byte jbqk_bjry_bjys_wpx { get; set; } = DefaultValue.DefaultValueForByte;
        public bool jbqk_bxxkz { get; set; }
        public string jbqk_dl { get; set; }
        public string jbqk_lb { get; set; }
        public string jqid { get; set; }
        /// <summary>
        /// In the tests, a browser date string with a GMT+0800 offset sent as jysj comes back as
        /// the same instant in local time. The stored DateTime carries no offset of its own.
        /// </summary>
        public DateTime jysj { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string ksbj { get; set; }
        /// <summary>
        /// last_modified, cjrq, gxrq, scrq and ty_sj all start at the null-date sentinel until they
        /// are set.
        /// </summary>
        public DateTime last_modified { get; set; } = DefaultValue.DefaultValueForNullDate;
        public bool ls { get; set; }
        public string lxdh { get; set; }
        public string lxr { get; set; }
        public string mc { get; set; }
        public string mc_jc { get; set; }
        public string nf { get; set; }
        public byte pjnl { get; set; } = DefaultValue.DefaultValueForByte;
        public string pybm { get; set; }
        public int rs_bjy { get; set; } = DefaultValue.DefaultValueForInt;
        public byte rs_byy { get; set; } = DefaultValue.DefaultValueForByte;
        public byte rs_byy_sgpxz { get; set; } = DefaultValue.DefaultValueForByte;
        public byte rs_csy { get; set; } = DefaultValue.DefaultValueForByte;
        public byte rs_csy_sgpxz { get; set; } = DefaultValue.DefaultValueForByte;
        public int rs_js { get; set; } = DefaultValue.DefaultValueForInt;
        public byte rs_qt { get; set; } = DefaultValue.DefaultValueForByte;
        public int rs_sgz { get; set; } = DefaultValue.DefaultValueForInt;
        public byte rs_whcd_bk { get; set; } = DefaultValue.DefaultValueForByte;
        public byte rs_whcd_cz { get; set; } = DefaultValue.DefaultValueForByte;
        public byte rs_whcd_dz { get; set; } = DefaultValue.DefaultValueForByte;
        public byte rs_whcd_gz { get; set; } = DefaultValue.DefaultValueForByte;
        public byte rs_yz { get; set; } = DefaultValue.DefaultValueForByte;
        public byte rs_zgzs { get; set; } = DefaultValue.DefaultValueForByte;
        public string scczyid { get; set; }
        public string scczyxm { get; set; }
        public DateTime scrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string sj { get; set; }
        public int sqtb { get; set; } = DefaultValue.DefaultValueForInt;
        public bool ty { get; set; }
        public DateTime ty_sj { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string ty_yy { get; set; }
        public bool wsbjhgdw { get; set; }
        public byte wsbjtzs { get; set; } = DefaultValue.DefaultValueForByte;
        public bool wsbjzdjq { get; set; }
        /// <summary>
        /// xdz_arrdqid, xdz_dqid and xdz_dqfhmc mirror the gsd_ trio in name and type. The tests
        /// exercise only the gsd_ set.
        /// </summary>
        public string xdz_arrdqid { get; set; }
        public string xdz_dqfhmc { get; set; }
        public string xdz_dqid { get; set; }
        public string xdz_mx { get; set; }
        public string xz { get; set; }
        public string yeyzmc { get; set; }
        public bool yygl_dlss { get; set; }
        public bool yygl_ssdcfx { get; set; }
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
        public bool zy { get; set; }
        /// <summary>
        /// The seven zyet_ ints, zyet_zs included, all start at the int sentinel. Code that totals
        /// them must leave out those still at it, or the sentinel enters the total.
        /// </summary>
        public int zyet_02 { get; set; } = DefaultValue.DefaultValueForInt;
        public int zyet_23 { get; set; } = DefaultValue.DefaultValueForInt;
        public int zyet_34 { get; set; } = DefaultValue.DefaultValueForInt;
        public int zyet_45 { get; set; } = DefaultValue.DefaultValueForInt;
        public int zyet_56 { get; set; } = DefaultValue.DefaultValueForInt;
        public int zyet_6 { get; set; } = DefaultValue.DefaultValueForInt;
        public int zyet_zs { get; set; } = DefaultValue.DefaultValueForInt;
        public string zzjgdm { get; set; }
    }
}
