// Stand-in (replacement) for SQL Server Compact (System.Data.SqlServerCe), working over SQLite
// through Mono.Data.Sqlite: Fill reads the rows itself (Int32 for Int64, non-ISO dates readable);
// Update inserts the added rows, as the INSERT of SqlCeCommandBuilder does.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Fill runs the select through SQLite and copies its rows into a DataSet table; Update builds
    /// one INSERT from the select's schema and runs it for each added row, but only once a
    /// SqlCeCommandBuilder has set HasBuilder.
    /// </summary>
    public class SqlCeDataAdapter
    {
        internal bool HasBuilder;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
            : this(new SqlCeCommand(selectCommandText, selectConnection))
        {
        }

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public SqlCeCommand SelectCommand { get; private set; }

        // Adds the rows (Unchanged) to dataSet.Tables[srcTable], making the table and its columns
        // when missing, also for an empty result. A column whose values do not all have the
        // reader's type (a datetime column holding other text) is typed object.
        public int Fill(DataSet dataSet, string srcTable)
        {
            try
            {
                using (SqliteCommand command = SelectCommand.Create())
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    int n = reader.FieldCount;
                    Type[] types = new Type[n];
                    for (int i = 0; i < n; i++)
                        types[i] = reader.GetFieldType(i) == typeof(long) ? typeof(int) : reader.GetFieldType(i);

                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] values = new object[n];
                        for (int i = 0; i < n; i++)
                        {
                            values[i] = SqlCeCommand.ReadValue(reader, i);
                            if (values[i] != DBNull.Value && values[i].GetType() != types[i])
                                types[i] = typeof(object);
                        }
                        rows.Add(values);
                    }

                    DataTable table = dataSet.Tables[srcTable] ?? dataSet.Tables.Add(srcTable);
                    for (int i = 0; i < n; i++)
                    {
                        if (!table.Columns.Contains(reader.GetName(i)))
                            table.Columns.Add(reader.GetName(i), types[i]);
                    }
                    foreach (object[] values in rows)
                    {
                        DataRow row = table.NewRow();
                        for (int i = 0; i < n; i++)
                            row[reader.GetName(i)] = values[i];
                        // Unlike ADO.NET's Fill, which refreshes a row whose primary key is
                        // already in the table, this stub always adds, so a matching key makes
                        // Rows.Add throw.
                        table.Rows.Add(row);
                        row.AcceptChanges();
                    }
                    return rows.Count;
                }
            }
            catch (Exception e)
            {
                throw SqlCeException.Wrap(e);
            }
        }

        // INSERTs the added rows of dataSet.Tables[srcTable] into the select's table. The rowid
        // column (a sole INTEGER PRIMARY KEY) is left out, so SQLite numbers it.
        public int Update(DataSet dataSet, string srcTable)
        {
            // ADO.NET's DbDataAdapter.Update needs an insert command only when there is an Added
            // row, and also runs update and delete commands; this stub throws without a builder
            // even when nothing was added, and never writes Modified or Deleted rows.
            if (!HasBuilder)
                throw new InvalidOperationException("Update requires a valid InsertCommand when passed DataRow collection with new rows.");
            DataTable table = dataSet.Tables[srcTable];
            try
            {
                string baseTable = null;
                List<string> columns = new List<string>();
                using (SqliteCommand command = SelectCommand.Create())
                using (SqliteDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
                {
                    DataRow[] schema = reader.GetSchemaTable().Select();
                    int keys = 0;
                    foreach (DataRow s in schema)
                    {
                        if (true.Equals(s["IsKey"]))
                            keys++;
                    }
                    foreach (DataRow s in schema)
                    {
                        if (true.Equals(s["IsHidden"]))
                            continue;
                        baseTable = (string)s["BaseTableName"];
                        bool rowid = keys == 1 && true.Equals(s["IsKey"])
                            && "INTEGER".Equals(s["DataTypeName"] as string, StringComparison.OrdinalIgnoreCase);
                        string name = (string)s["ColumnName"];
                        if (!rowid && table.Columns.Contains(name))
                            columns.Add(name);
                    }
                }

                string[] names = new string[columns.Count];
                for (int i = 0; i < names.Length; i++)
                    names[i] = "@p" + i;
                string sql = "INSERT INTO [" + baseTable + "] ([" + string.Join("], [", columns) + "]) VALUES (" + string.Join(", ", names) + ")";

                int count = 0;
                foreach (DataRow row in table.Select(null, null, DataViewRowState.Added))
                {
                    using (SqliteCommand insert = new SqliteCommand(sql, SelectCommand.Connection.Inner))
                    {
                        if (SelectCommand.Connection.Transaction != null)
                            insert.Transaction = SelectCommand.Connection.Transaction.Inner;
                        for (int i = 0; i < names.Length; i++)
                            insert.Parameters.Add(new SqliteParameter(names[i], row[columns[i]]));
                        insert.ExecuteNonQuery();
                    }
                    row.AcceptChanges();
                    count++;
                }
                return count;
            }
            catch (Exception e)
            {
                throw SqlCeException.Wrap(e);
            }
        }
    }

    // Makes the adapter's Update insert the added rows.
    public class SqlCeCommandBuilder
    {
        public SqlCeCommandBuilder(SqlCeDataAdapter adapter)
        {
            adapter.HasBuilder = true;
        }
    }
}
