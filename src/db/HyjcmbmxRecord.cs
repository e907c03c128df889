using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_et_hyjc_mbmx; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class HyjcmbmxRecord
    {
        public string sjid { get; set; }
        public string yhid { get; set; }
        public string mbid { get; set; }
        public string scczyxm { get; set; }
        public DateTime scrq { get; set; } = DefaultValue.DefaultValueForNullDate;
        public short sx { get; set; } = (short)DefaultValue.DefaultValueForInt64;
        public bool ty { get; set; }
        public string xmid { get; set; }
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
    }
}
