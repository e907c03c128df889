// Stands in for SQL Server: SQL Server cannot run here, so PostgreSQL (through Npgsql) takes its
// place. Its commands pass the SQL on as it is, but for SQL Server's "select top N …", which
// becomes "select … limit N". Registered in Web.config under <system.data><DbProviderFactories>.
using Npgsql;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        /// <summary>
        /// The instance that DbProviderFactories.GetFactory hands out.
        /// </summary>
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection() => new NpgsqlConnection();
        public override DbCommand CreateCommand() => new StandInCommand();
        public override DbParameter CreateParameter() => new NpgsqlParameter();
        public override DbDataAdapter CreateDataAdapter() => new NpgsqlDataAdapter();
    }

    /// <summary>
    /// An Npgsql command whose text is turned from SQL Server's "top N" form into PostgreSQL's
    /// "limit N" when it runs.
    /// </summary>
    public sealed class StandInCommand : DbCommand
    {
        private static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private readonly NpgsqlCommand inner = new NpgsqlCommand();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override bool DesignTimeVisible { get => inner.DesignTimeVisible; set => inner.DesignTimeVisible = value; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }
        protected override DbConnection DbConnection { get => inner.Connection; set => inner.Connection = (NpgsqlConnection)value; }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;
        protected override DbTransaction DbTransaction { get => inner.Transaction; set => inner.Transaction = (NpgsqlTransaction)value; }

        public override void Cancel() => inner.Cancel();
        public override void Prepare() => inner.Prepare();
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();
        public override int ExecuteNonQuery() => Ready().ExecuteNonQuery();
        public override object ExecuteScalar() => Ready().ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Ready().ExecuteReader(behavior);

        private NpgsqlCommand Ready()
        {
            Match top = Top.Match(CommandText ?? string.Empty);
            inner.CommandText = top.Success ? "select " + top.Groups[2].Value + " limit " + top.Groups[1].Value : CommandText;
            return inner;
        }
    }
}
