using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_yyfx_tjsw; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class ExamItem
    {
        public string tjswid { get; set; }
        public string yhid { get; set; }
        public DateTime bbh { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string bm { get; set; }
        public string bz { get; set; }
        public string cjczyid { get; set; }
        public string cjczyxm { get; set; }
        public DateTime cjrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public DateTime gxrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public double nl { get; set; } = DefaultValue.DefaultValueForDouble;
        public string ry { get; set; }
        public string sm { get; set; }
        public string tjsw { get; set; }
        public string yys { get; set; }
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
    }
}
