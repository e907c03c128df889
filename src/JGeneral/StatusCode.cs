namespace JGeneral
{
    /// <summary>
    /// The code every reply carries: 200 when the action did its work, 400 otherwise.
    /// </summary>
    public static class StatusCode
    {
        public const string _200 = "200";
        public const string _400 = "400";
    }
}
