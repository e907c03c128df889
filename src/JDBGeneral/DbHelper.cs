using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace JDBGeneral
{
    /// <summary>
    /// 数据库访问. The provider and the connection come from the connection string "etbj" in the
    /// configuration, through DbProviderFactories, so only that setting tells one database server
    /// from another.
    /// </summary>
    public static class DbHelper
    {
        /// <summary>
        /// The database of the records (ET) and of the shared code tables (DM), for three-part names.
        /// </summary>
        public static readonly string _ET = ConfigurationManager.AppSettings["ET"];
        public static readonly string _DM = ConfigurationManager.AppSettings["DM"];

        private static readonly ConnectionStringSettings Setting = ConfigurationManager.ConnectionStrings["etbj"];
        private static readonly DbProviderFactory Factory = DbProviderFactories.GetFactory(Setting.ProviderName);

        /// <summary>
        /// The first cell of the first row, or null when there is none or it is NULL.
        /// </summary>
        public static object GetSingle(string sql)
        {
            return Run(connection =>
            {
                object value = Command(connection, new CommandInfo(sql)).ExecuteScalar();
                return value == DBNull.Value ? null : value;
            });
        }

        public static DataSet Query(string sql)
        {
            return Query(new CommandInfo(sql));
        }

        /// <summary>
        /// Every result of the command, one table each.
        /// </summary>
        public static DataSet Query(CommandInfo info)
        {
            return Run(connection =>
            {
                DataSet ds = new DataSet();
                DbDataAdapter adapter = Factory.CreateDataAdapter();
                adapter.SelectCommand = Command(connection, info);
                adapter.Fill(ds);
                return ds;
            });
        }

        /// <summary>
        /// The rows of the query, each a JSON object of its columns.
        /// </summary>
        public static JArray QueryArr(string sql)
        {
            return JArray.FromObject(Query(sql).Tables[0]);
        }

        public static int ExecuteSql(CommandInfo info)
        {
            return Run(connection => Command(connection, info).ExecuteNonQuery());
        }

        /// <summary>
        /// Runs every CommandInfo of the list in one transaction: all of them or none.
        /// </summary>
        public static void ExecuteSqlTran(ArrayList list)
        {
            Run(connection =>
            {
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    foreach (CommandInfo info in list)
                    {
                        DbCommand command = Command(connection, info);
                        command.Transaction = transaction;
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                return list.Count;
            });
        }

        private static T Run<T>(Func<DbConnection, T> work)
        {
            using (DbConnection connection = Factory.CreateConnection())
            {
                connection.ConnectionString = Setting.ConnectionString;
                connection.Open();
                return work(connection);
            }
        }

        private static DbCommand Command(DbConnection connection, CommandInfo info)
        {
            DbCommand command = Factory.CreateCommand();
            command.Connection = connection;
            command.CommandText = info.CommandText;
            foreach (var parameter in info.Parameters)
            {
                DbParameter dbParameter = command.CreateParameter();
                dbParameter.ParameterName = "@" + parameter.Key;
                dbParameter.Value = parameter.Value ?? DBNull.Value;
                command.Parameters.Add(dbParameter);
            }
            return command;
        }
    }
}
