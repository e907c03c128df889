using JDBGeneral;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace BusinessLayer
{
    /// <summary>
    /// Builds the parameterised select, insert, update and delete of a model whose public
    /// properties are its table's columns. Keys come as an object whose properties name the key
    /// columns and hold their values. A filter is SQL text of the caller's, appended as it is.
    /// </summary>
    internal static class ModelSql
    {
        /// <summary>
        /// The row with these keys, or null when there is none.
        /// </summary>
        public static T GetModel<T>(string table, object keys) where T : class, new()
        {
            return GetModelFilter<T>(table, keys, string.Empty).FirstOrDefault();
        }

        public static List<T> GetModelFilter<T>(string table, object keys, string filter) where T : new()
        {
            DataTable rows = DbHelper.Query(new CommandInfo("select * from " + table + Where(Names(keys)) + filter, keys)).Tables[0];
            List<T> list = new List<T>();
            foreach (DataRow row in rows.Rows)
            {
                T model = new T();
                foreach (DataColumn column in rows.Columns)
                {
                    PropertyInfo property = typeof(T).GetProperty(column.ColumnName);
                    if (property != null && row[column] != DBNull.Value)
                    {
                        property.SetValue(model, Convert.ChangeType(row[column], property.PropertyType));
                    }
                }
                list.Add(model);
            }
            return list;
        }

        public static CommandInfo AddSql(string table, object model)
        {
            string[] names = Names(model);
            return new CommandInfo("insert into " + table + " (" + string.Join(",", names) + ") values (@" + string.Join(",@", names) + ")", model);
        }

        /// <summary>
        /// Sets every column but the keys from the model, on the row that the model's keys name.
        /// </summary>
        public static CommandInfo UpdateSql(string table, object model, params string[] keys)
        {
            return new CommandInfo("update " + table + " set " + string.Join(",", Names(model).Except(keys).Select(name => name + "=@" + name)) + Where(keys), model);
        }

        public static CommandInfo DeleteSql(string table, object keys)
        {
            return new CommandInfo("delete from " + table + Where(Names(keys)), keys);
        }

        private static string Where(string[] keys)
        {
            return " where " + string.Join(" and ", keys.Select(name => name + "=@" + name));
        }

        private static string[] Names(object values)
        {
            return values.GetType().GetProperties().Select(property => property.Name).ToArray();
        }
    }
}
