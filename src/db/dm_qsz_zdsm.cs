namespace db
{
    /// <summary>
    /// One row of dm_qsz_zdsm; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class dm_qsz_zdsm
    {
        public string sjid { get; set; }
        public string yhid { get; set; }
        public string bm { get; set; }
        public string mc { get; set; }
    }
}
