using System.Collections.Generic;
using System.Linq;

namespace JDBGeneral
{
    /// <summary>
    /// One SQL statement and the values of its @name parameters, to run alone or in a batch of
    /// DbHelper.ExecuteSqlTran.
    /// </summary>
    public class CommandInfo
    {
        public string CommandText { get; }
        public Dictionary<string, object> Parameters { get; }

        /// <param name="values">an object whose public properties are the parameters, by name</param>
        public CommandInfo(string commandText, object values = null)
        {
            CommandText = commandText;
            Parameters = values == null ? new Dictionary<string, object>()
                : values.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(values));
        }
    }
}
