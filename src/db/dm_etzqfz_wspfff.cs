using eroStandComm;

namespace db
{
    /// <summary>
    /// One row of dm_etzqfz_wspfff; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class dm_etzqfz_wspfff
    {
        public string pfffid { get; set; }
        public string yhid { get; set; }
        public string xmid { get; set; }
        public int th { get; set; } = DefaultValue.DefaultValueForInt;
        public string mc { get; set; }
    }
}
