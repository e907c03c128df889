using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_jtet_bjzd; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class dm_jtet_bjzd
    {
        public int sjid { get; set; } = DefaultValue.DefaultValueForInt;
        public string yhid { get; set; }
        public string bh { get; set; }
        public DateTime last_modified { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string lr { get; set; }
        public string syz_jb { get; set; }
        public string syz_qd { get; set; }
    }
}
