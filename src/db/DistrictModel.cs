namespace db
{
    /// <summary>
    /// One row of dm_xtgl_xzdq; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class DistrictModel
    {
        public string dqid { get; set; }
        public string yhid { get; set; }
        public string dqfhmc { get; set; }
        public string mc { get; set; }
    }
}
