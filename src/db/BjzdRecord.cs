using System;
using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of bz_et_za_bjzd; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class BjzdRecord
    {
        public string bzzdid { get; set; }
        public string yhid { get; set; }
        public DateTime last_modified { get; set; } = DefaultValue.DefaultValueForNullDate;
        public string lb { get; set; }
        public string sm { get; set; }
    }
}
