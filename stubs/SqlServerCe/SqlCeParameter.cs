// Stand-in (replacement) for SQL Server Compact (System.Data.SqlServerCe), working over SQLite
// through Mono.Data.Sqlite: parameters are kept here and bound to SQLite when the command runs.
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    public class SqlCeParameter
    {
        internal readonly string Name;
        internal readonly object Value;

        // A null value binds as NULL.
        public SqlCeParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }

    public class SqlCeParameterCollection
    {
        internal readonly List<SqlCeParameter> Items = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter value)
        {
            Items.Add(value);
            return value;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public void AddRange(SqlCeParameter[] values)
        {
            Items.AddRange(values);
        }
    }
}
