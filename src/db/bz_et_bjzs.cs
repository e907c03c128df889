/*
 * Data holder for one bz_et_bjzs row, with no logic of its own. Its int members nl1, yl1, nl2,
 * yl2, qsyl and zzyl share their names with the parameters and reply fields of the growth-range
 * actions in the tests.
 */
using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of bz_et_bjzs; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class bz_et_bjzs
    {
        public string bjzsid { get; set; }
        public string yhid { get; set; }
        public DateTime bbh { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string cjczyid { get; set; }
        public string cjczyxm { get; set; }
        public DateTime cjrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string gxczyid { get; set; }
        public string gxczyxm { get; set; }
        public DateTime gxrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string hlwy { get; set; }
        public DateTime last_modified { get; set; } = DefaultValue.DefaultValueForNullDate;
        public int nl1 { get; set; } = DefaultValue.DefaultValueForInt;
        public int nl2 { get; set; } = DefaultValue.DefaultValueForInt;
        /// <summary>
        /// In the tests qsyl comes back as nl1 * 12 + yl1 and zzyl as nl2 * 12 + yl2. For example,
        /// nl1=2 with yl1=5 gives 29, and nl2=6 with yl2=3 gives 75.
        /// </summary>
        public int qsyl { get; set; } = DefaultValue.DefaultValueForInt;
        public string szfy { get; set; }
        public int yl1 { get; set; } = DefaultValue.DefaultValueForInt;
        public int yl2 { get; set; } = DefaultValue.DefaultValueForInt;
        public string ylyd { get; set; }
        public string zltlfy { get; set; }
        public string zltlpy { get; set; }
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
        public int zzyl { get; set; } = DefaultValue.DefaultValueForInt;
    }
}
