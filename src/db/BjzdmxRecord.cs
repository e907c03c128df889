using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of bz_et_za_bjzdmx; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class BjzdmxRecord
    {
        public string bzzdmxid { get; set; }
        public string yhid { get; set; }
        public string bzzdid { get; set; }
        public DateTime last_modified { get; set; } = DefaultValue.DefaultValueForNullDate;
        public int xh { get; set; } = DefaultValue.DefaultValueForInt;
        public string zd { get; set; }
    }
}
