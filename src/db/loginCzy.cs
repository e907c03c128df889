namespace db
{
    /// <summary>
    /// 操作员 (operator): who calls an action, with the account set (yhid) and unit (dwid) every table is scoped by.
    /// </summary>
    public class loginCzy
    {
        public string czyid { get; set; }
        public string dqid_xq { get; set; }
        public string dwid { get; set; }
        public string ryid { get; set; }
        public string xm { get; set; }
        public string yhid { get; set; }
    }
}
