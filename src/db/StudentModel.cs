/*
 * Holds one row as settable properties that callers fill and read, with no methods or validation;
 * value-type members begin at DefaultValue fields and strings at null.
 */
using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of sj_jtet_xj; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class StudentModel
    {
        public string xjid { get; set; }
        public string yhid { get; set; }
        public string bjid { get; set; }
        public string bjxh { get; set; }
        public DateTime cjrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string dwid { get; set; }
        public string etid { get; set; }
        public string jhr { get; set; }
        public string jhr_gx { get; set; }
        public string jhr_lxdh { get; set; }
        public string jj { get; set; }
        public string nf { get; set; }
        /// <summary>
        /// nl is a byte, so only 0 to 255 can be stored; until set it holds DefaultValueForByte.
        /// </summary>
        public byte nl { get; set; } = DefaultValue.DefaultValueForByte;
        public string rblx { get; set; }
        public DateTime rbsj { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string rylx { get; set; }
        public DateTime rysj { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string xb { get; set; }
        public string xm { get; set; }
        public string xq { get; set; }
        /// <summary>
        /// zc is the only bool here and has no initializer, so it starts false; an unset zc cannot
        /// be told apart from one set to false.
        /// </summary>
        public bool zc { get; set; }
        public string zcczyxm { get; set; }
        /// <summary>
        /// zcsj starts at DefaultValueForNullDate regardless of zc.
        /// </summary>
        public DateTime zcsj { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string zcyy { get; set; }
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
    }
}
