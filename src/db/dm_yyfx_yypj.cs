using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_yyfx_yypj; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class dm_yyfx_yypj
    {
        public int pjid { get; set; } = DefaultValue.DefaultValueForInt;
        public string lb { get; set; }
        public string dwid { get; set; }
        public string yhid { get; set; }
        public DateTime bbh { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string bm { get; set; }
        public string cjczyid { get; set; }
        public string cjczyxm { get; set; }
        public DateTime cjrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string dw { get; set; }
        public DateTime gxrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string mc { get; set; }
        public bool ypj { get; set; }
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
    }
}
