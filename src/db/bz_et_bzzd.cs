using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of bz_et_bzzd; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class bz_et_bzzd
    {
        public string bzzdid { get; set; }
        public string yhid { get; set; }
        public string dl { get; set; }
        public int yl { get; set; } = DefaultValue.DefaultValueForInt;
        public string mc { get; set; }
    }
}
