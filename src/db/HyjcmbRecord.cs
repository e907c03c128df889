using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_et_hyjc_mb; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class HyjcmbRecord
    {
        public string mbid { get; set; }
        public string yhid { get; set; }
        public string bz { get; set; }
        public string cjczyid { get; set; }
        public string cjczyxm { get; set; }
        public DateTime cjrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string dm { get; set; }
        public string dwid { get; set; }
        public bool gy { get; set; }
        public string mblb { get; set; }
        public string mblb_mc { get; set; }
        public string mbmc { get; set; }
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
    }
}
