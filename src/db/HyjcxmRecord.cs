using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_hyjcxm; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class HyjcxmRecord
    {
        public string xmid { get; set; }
        public string yhid { get; set; }
        public string mc { get; set; }
        public string bzz { get; set; }
        public string zfw { get; set; }
        public string lb1 { get; set; }
        public byte zt { get; set; } = DefaultValue.DefaultValueForByte;
    }
}
