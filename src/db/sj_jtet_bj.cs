using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of sj_jtet_bj; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class sj_jtet_bj
    {
        public string bjid { get; set; }
        public string nf { get; set; }
        public string jj { get; set; }
        public string yhid { get; set; }
        public string bh { get; set; }
        public string bm { get; set; }
        public string cjczyxm { get; set; }
        public DateTime cjrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string dwid { get; set; }
        public DateTime kbsj { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string lb { get; set; }
        public string mc { get; set; }
        public string xq { get; set; }
        public string yeyid { get; set; }
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
    }
}
