using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of bz_et_bzzd_yy; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class bz_et_bzzd_yy
    {
        public string bzzdmxid { get; set; }
        public string yhid { get; set; }
        public string bzzdid { get; set; }
        public DateTime last_modified { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string sm { get; set; }
        public int xh { get; set; } = DefaultValue.DefaultValueForInt;
        public string zd { get; set; }
    }
}
