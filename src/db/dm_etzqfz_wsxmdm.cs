namespace db
{
    /// <summary>
    /// One row of dm_etzqfz_wsxmdm; a member starts at the DefaultValue sentinel of its type until it is set.
    /// </summary>
    public class dm_etzqfz_wsxmdm
    {
        public string xmid { get; set; }
        public string yhid { get; set; }
        public string mc { get; set; }
    }
}
