using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_fybj_ywzb; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class dm_fybj_ywzb
    {
        public string zbid { get; set; }
        public string yhid { get; set; }
        public string zblb { get; set; }
        public string zbxl { get; set; }
        public int zb_nf { get; set; } = DefaultValue.DefaultValueForInt;
        public int zbjb { get; set; } = DefaultValue.DefaultValueForInt;
        public string mc { get; set; }
    }
}
